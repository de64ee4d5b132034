// Stand-in for the Office ribbon interfaces (Microsoft.Office.Core): only what the add-in and
// its host call. Not Microsoft's code.
namespace Microsoft.Office.Core
{
    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    public interface IRibbonUI
    {
    }

    public interface IRibbonControl
    {
        string Id { get; }
        object Context { get; }
        string Tag { get; }
    }
}

namespace Microsoft.Office.Core
{
    /// <summary>The host's ribbon, handed to the onLoad callback.</summary>
    public class HostRibbonUI : IRibbonUI
    {
    }

    /// <summary>The host's ribbon control handed to a callback: its id and where it was pressed.</summary>
    public class HostRibbonControl : IRibbonControl
    {
        public HostRibbonControl(string id, object context)
        {
            Id = id;
            Context = context;
        }

        public string Id { get; }
        public object Context { get; }
        /// <summary>
        /// Always empty here, unlike Office, which returns the control's tag attribute from the
        /// ribbon XML.
        /// </summary>
        public string Tag => "";
    }
}
