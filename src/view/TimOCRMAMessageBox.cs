/*
 * Builds a message box text from the CRM's message followed by one line per assignment name the
 * activity carries, each labeled with a resource string looked up by key, and shows it modally
 * with the caption BrariNor.
 */
using System.Text;
using BrariNor.model;

namespace BrariNor.view
{
    /// <summary>Zeigt die Meldung des CRM und die Zuordnung, die das CRM der Mail gegeben hat.</summary>
    public class TimOCRMAMessageBox : CalraRelMessageBox
    {
        private TimOCRMAMessageBox(string text) : base(text, "BrariNor")
        {
        }

        public static void show(TimOCRMActivity activity, string msg)
        {
            StringBuilder text = new StringBuilder(msg);
            append(text, "Customer", activity.customerName);
            append(text, "CustomerEmployee", activity.kmaName);
            append(text, "Opportunity", activity.opportunityName);
            append(text, "OpportunityContact", activity.opportunityEmployeeName);
            append(text, "Supplier", activity.supplierName);
            append(text, "SupplierEmployee", activity.supplierEmployeeName);
            append(text, "Project", activity.projectName);
            append(text, "Task", activity.taskName);
            using (TimOCRMAMessageBox box = new TimOCRMAMessageBox(text.ToString()))
            {
                box.ShowDialog();
            }
        }

        private static void append(StringBuilder text, string key, string value)
        {
            // Null or empty names add no line, so an activity without any assignment shows the
            // message alone.
            if (!string.IsNullOrEmpty(value))
            {
                // For the message "Saved" and the customer name "X" the text becomes "Saved", a
                // line break, then the resource text for Customer, ": " and "X".
                text.AppendLine().Append(resources.GetString(key)).Append(": ").Append(value);
            }
        }

        private static readonly System.Resources.ResourceManager resources = new System.Resources.ResourceManager("BrariNor.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
    }
}
