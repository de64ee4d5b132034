/*
 * Carries a mail as a CRM activity in plain string fields: sender, direction, recipients, date and
 * description, followed by id and name pairs for customer, kma, project, task, opportunity and its
 * employee, and supplier and its employee.
 */
namespace BrariNor.model
{
    /// <summary>Eine Mail als CRM-Aktivität, mit den Ids und Namen der Zuordnung.</summary>
    public class TimOCRMActivity
    {
        public string from;
        public string direction;
        public string to;
        public string date;
        public string description;
        public string customerId;
        public string customerName;
        public string kmaId;
        public string kmaName;
        public string projectId;
        public string projectName;
        public string taskId;
        public string taskName;
        public string opportunityId;
        public string opportunityName;
        public string opportunityEmployeeId;
        public string opportunityEmployeeName;
        public string supplierId;
        public string supplierName;
        public string supplierEmployeeId;
        public string supplierEmployeeName;
    }
}
