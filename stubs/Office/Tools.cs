// Stand-in for the VSTO runtime types (Microsoft.Office.Tools) that an Outlook add-in's
// generated code names, and for the runtime's part of loading an add-in. Not Microsoft's code.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools.Ribbon
{
    public interface RibbonFactory { }

    public abstract class RibbonCollectionBase
    {
        protected RibbonCollectionBase(RibbonFactory factory) { }

        protected T GetRibbonContextCollection<T>(object context) where T : RibbonCollectionBase => (T)this;
    }
}

namespace Microsoft.Office.Tools.Outlook
{
    public interface Factory
    {
        Microsoft.Office.Tools.Ribbon.RibbonFactory GetRibbonFactory();
    }

    public interface IFormRegion { }

    public class FormRegionCollectionBase : ReadOnlyCollection<IFormRegion>
    {
        public FormRegionCollectionBase(IList<IFormRegion> list) : base(list) { }
    }

    /// <summary>
    /// Base of an Outlook add-in. The host loads it as the VSTO runtime does: Load(application)
    /// runs Initialize and FinishInitialization (which raises Startup), then the host asks for
    /// the ribbon through RequestService.
    /// </summary>
    public abstract class OutlookAddInBase
    {
        private Microsoft.Office.Interop.Outlook.Application host;

        public event EventHandler Startup;

        public void Load(Microsoft.Office.Interop.Outlook.Application application)
        {
            host = application;
            Initialize();
            FinishInitialization();
        }

        public object RequestService(Guid serviceGuid) =>
            serviceGuid == typeof(IRibbonExtensibility).GUID ? CreateRibbonExtensibilityObject() : null;

        protected virtual void Initialize() { }

        protected virtual void FinishInitialization() { }

        protected void OnStartup() => Startup?.Invoke(this, EventArgs.Empty);

        protected T GetHostItem<T>(Type type, string name) => (T)(object)host;

        protected virtual IRibbonExtensibility CreateRibbonExtensibilityObject() => null;

        public IList<IFormRegion> GetFormRegions() => new List<IFormRegion>();

        public FormRegionCollectionBase GetFormRegions(object windowOrInspector, Type type) =>
            (FormRegionCollectionBase)Activator.CreateInstance(type, new List<IFormRegion>());
    }
}
