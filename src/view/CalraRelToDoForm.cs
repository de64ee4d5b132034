namespace BrariNor.view
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using BrariNor.control;
    using BrariNor.model;

    public class CalraRelToDoForm : CalraRelForm
    {
        private IContainer components = null;
        private GroupBox settingGroup;
        private Label calraRelAppointmentLabel;
        private CheckBox appointment;
        private Label calraRelPrivatLabel;
        private CheckBox privat;
        private Label calraRelPriorityLabel;
        private ComboBox calraRelPriority;
        private Label calraRelStartLabel;
        private DateTimePicker dtpStartDate;
        private DateTimePicker dtpStartTime;
        private Label calraRelEndLabel;
        private DateTimePicker dtpEndDate;
        private DateTimePicker dtpEndTime;
        private Label calraRelCustomerLabel;
        private ComboBox calraRelCustomer;
        private Label calraRelOpportunityLabel;
        private ComboBox calraRelOpportunity;
        private Label calraRelSupplierLabel;
        private ComboBox calraRelSupplier;
        private Label calraRelProjectLabel;
        private ComboBox calraRelProject;
        private Label calraRelReminderLabel;
        private CheckedComboBox calraRelReminder;
        private Label calraRelEmployeeLabel;
        private ComboBox calraRelEmployee;
        private Label calraRelCustomerContactLabel;
        private ComboBox calraRelCustomerContact;
        private Label calraRelOpportunityContactLabel;
        private ComboBox calraRelOpportunityContact;
        private Label calraRelSupplierContactLabel;
        private ComboBox calraRelSupplierContact;
        private Label calraRelTaskLabel;
        private ComboBox calraRelTask;
        private Label calraRelEmailLabel;
        private CheckBox employeeMail;
        private CheckBox customerMail;
        private CheckBox opportunityMail;
        private CheckBox supplierMail;
        private Label subjectLabel;
        private TextBox subject;
        private Label descriptionLabel;
        private TextBox description;
        private Label linkLabel;
        private TextBox link;
        private Button btnLoad;
        private Button btnSend;
        /// <summary>
        /// Looks up the localized captions and message texts by key, e.g. "RequiredField" and
        /// "FromAfterTo".
        /// </summary>
        private ResourceManager resources;
        /// <summary>
        /// Each combo gets a List paired with a BindingList that wraps it, and the combo is bound
        /// to the BindingList. Handlers change the List in place and then call ResetBindings.
        /// Replacing the List object would leave the combo showing stale data.
        /// </summary>
        private List<CalraRelItemChildObject> priorities;
        private BindingList<CalraRelItemChildObject> prioritiesBindingList;
        private List<CalraRelItemChildObject> employee;
        private BindingList<CalraRelItemChildObject> employeeBindingList;
        private List<CalraRelItemChildObject> customer;
        private BindingList<CalraRelItemChildObject> customerBindingList;
        private List<CalraRelItemChildObject> customerEmployee;
        /// <summary>
        /// Holds every contact from the last load. customerEmployee is the filtered subset shown in
        /// the combo and is rebuilt from this list whenever the customer changes. The opportunity,
        /// supplier and task pairs work the same way.
        /// </summary>
        private List<CalraRelItemChildObject> allCustomerEmployee;
        private BindingList<CalraRelItemChildObject> customerEmployeeBindingList;
        private List<CalraRelItemChildObject> opportunity;
        private BindingList<CalraRelItemChildObject> opportunityBindingList;
        private List<CalraRelItemChildObject> opportunityEmployee;
        private List<CalraRelItemChildObject> allOpportunityEmployee;
        private BindingList<CalraRelItemChildObject> opportunityEmployeeBindingList;
        private List<CalraRelItemChildObject> supplier;
        private BindingList<CalraRelItemChildObject> supplierBindingList;
        private List<CalraRelItemChildObject> supplierEmployee;
        private List<CalraRelItemChildObject> allSupplierEmployee;
        private BindingList<CalraRelItemChildObject> supplierEmployeeBindingList;
        private List<CalraRelItemChildObject> project;
        private BindingList<CalraRelItemChildObject> projectBindingList;
        private List<CalraRelItemChildObject> task;
        private List<CalraRelItemChildObject> allTask;
        private BindingList<CalraRelItemChildObject> taskBindingList;

        /// <summary>
        /// InitializeComponent makes a blocking sendXML call, so constructing the form waits for
        /// that round trip. The subject and description boxes are prefilled only after the controls
        /// exist.
        /// </summary>
        public CalraRelToDoForm(string subject, string message)
        {
            this.InitializeComponent();
            this.subject.Text = subject;
            this.description.Text = message;
        }

        /// <summary>
        /// Copies the hour and minute of the time picker into the date picker, with seconds zeroed,
        /// so dtpStartDate alone carries the start timestamp saved by saveClicked. The check first
        /// lets a minute wrap carry into the hour: if the date holds 10:59 and the time shows 10:00
        /// after minutes rolled 59→0, the time becomes 11:00. A roll of 0→59 goes back one hour
        /// instead.
        /// </summary>
        private void FromTimeValueChanged(object sender, EventArgs e)
        {
            int hourDate = dtpStartDate.Value.Hour;
            int minDate = dtpStartDate.Value.Minute;
            int hourTime = dtpStartTime.Value.Hour;
            int minTime = dtpStartTime.Value.Minute;
            if (hourDate == hourTime)
            {
                if ((minDate == 59) & (minTime == 0))
                {
                    // Setting the value raises this handler again. On re-entry the hours differ,
                    // so no further shift happens and the date gets the corrected time.
                    this.dtpStartTime.Value = this.dtpStartTime.Value.AddHours(1);
                }
                else if ((minDate == 0) & (minTime == 59))
                {
                    this.dtpStartTime.Value = this.dtpStartTime.Value.AddHours(-1);
                }
            }

            // Setting dtpStartDate raises FromDateValueChanged, which may push the end forward.
            DateTime tmp = this.dtpStartDate.Value;
            this.dtpStartDate.Value = new DateTime(
                tmp.Year,
                tmp.Month,
                tmp.Day,
                dtpStartTime.Value.Hour,
                dtpStartTime.Value.Minute,
                0);
        }

        /// <summary>
        /// Keeps the end strictly after the start. If the start is 10:00 and the end 09:50, both
        /// end pickers move to 10:15. The new end is then later than the start, so
        /// ToDateValueChanged, fired by this assignment, changes nothing and the two handlers do
        /// not loop.
        /// </summary>
        private void FromDateValueChanged(object sender, EventArgs e)
        {
            if (this.dtpStartDate.Value >= this.dtpEndDate.Value)
            {
                this.dtpEndDate.Value = this.dtpStartDate.Value.AddMinutes(15);
                this.dtpEndTime.Value = this.dtpStartTime.Value.AddMinutes(15);
            }
        }

        /// <summary>
        /// Mirror of FromTimeValueChanged for the end pickers, so dtpEndDate carries the full end
        /// timestamp.
        /// </summary>
        private void ToTimeValueChanged(object sender, EventArgs e)
        {
            int hourDate = dtpEndDate.Value.Hour;
            int minDate = dtpEndDate.Value.Minute;
            int hourTime = dtpEndTime.Value.Hour;
            int minTime = dtpEndTime.Value.Minute;
            if (hourDate == hourTime)
            {
                if ((minDate == 59) & (minTime == 0))
                {
                    this.dtpEndTime.Value = this.dtpEndTime.Value.AddHours(1);
                }
                else if ((minDate == 0) & (minTime == 59))
                {
                    this.dtpEndTime.Value = this.dtpEndTime.Value.AddHours(-1);
                }
            }

            DateTime tmp = this.dtpEndDate.Value;
            this.dtpEndDate.Value = new DateTime(
                tmp.Year,
                tmp.Month,
                tmp.Day,
                dtpEndTime.Value.Hour,
                dtpEndTime.Value.Minute,
                0);
        }

        /// <summary>
        /// Mirror of FromDateValueChanged. An end at or before the start pulls the start back to 15
        /// minutes before the end, e.g. end 09:00 gives start 08:45.
        /// </summary>
        private void ToDateValueChanged(object sender, EventArgs e)
        {
            if (this.dtpEndDate.Value <= this.dtpStartDate.Value)
            {
                this.dtpStartDate.Value = this.dtpEndDate.Value.AddMinutes(-15);
                this.dtpStartTime.Value = this.dtpEndTime.Value.AddMinutes(-15);
            }
        }

        /// <summary>
        /// Reminder and private settings apply only to appointments. They start disabled in
        /// InitializeComponent to match the unchecked box.
        /// </summary>
        private void AppointmentCheckedChanged(object sender, EventArgs e)
        {
            this.calraRelReminderLabel.Enabled = this.appointment.Checked;
            this.calraRelReminder.Enabled = this.appointment.Checked;
            this.calraRelPrivatLabel.Enabled = this.appointment.Checked;
            this.privat.Enabled = this.appointment.Checked;
        }

        /// <summary>
        /// A customer counts as chosen unless the value is empty or "-1", the fallback from
        /// getValueForComboBox. When none is chosen, the mail box is also unchecked so saveClicked
        /// cannot send customerEmployeeMail as true.
        /// </summary>
        private void CustomerSelectedValueChanged(object sender, EventArgs e)
        {
            string customerValue = this.getValueForComboBox(this.calraRelCustomer);
            bool enabled = !(customerValue.Equals(string.Empty) | customerValue.Equals("-1"));
            this.calraRelCustomerContactLabel.Enabled = enabled;
            this.calraRelCustomerContact.Enabled = enabled;
            this.customerMail.Enabled = enabled;
            if (!enabled)
            {
                this.customerMail.Checked = false;
            }

            this.customerEmployee.Clear();
            // Keeps contacts whose parent is "-1" plus those of the chosen customer. For customer
            // "7", contacts with parent "-1" or "7" remain. With no customer the value is "-1", so
            // only the parent "-1" entries show.
            this.customerEmployee.AddRange(this.allCustomerEmployee.FindAll(x => x.parent.Equals("-1") || x.parent.Equals(customerValue)));
            this.customerEmployeeBindingList.ResetBindings();
            this.calraRelCustomerContact.Refresh();
        }

        /// <summary>
        /// Same enable-and-filter logic as CustomerSelectedValueChanged, applied to opportunities
        /// and their contacts.
        /// </summary>
        private void OpportunitySelectedValueChanged(object sender, EventArgs e)
        {
            string opportunityValue = this.getValueForComboBox(this.calraRelOpportunity);
            var enabled = !(opportunityValue.Equals(string.Empty)
                        | opportunityValue.Equals("-1"));
            this.calraRelOpportunityContactLabel.Enabled = enabled;
            this.calraRelOpportunityContact.Enabled = enabled;
            this.opportunityMail.Enabled = enabled;
            if (!enabled)
            {
                this.opportunityMail.Checked = false;
            }

            this.opportunityEmployee.Clear();
            this.opportunityEmployee.AddRange(this.allOpportunityEmployee.FindAll(x => x.parent.Equals("-1") || x.parent.Equals(opportunityValue)));
            this.opportunityEmployeeBindingList.ResetBindings();
            this.calraRelOpportunityContact.Refresh();
        }

        /// <summary>
        /// Same enable-and-filter logic, applied to suppliers and their contacts.
        /// </summary>
        private void SupplierSelectedValueChanged(object sender, EventArgs e)
        {
            string supplierValue = this.getValueForComboBox(this.calraRelSupplier);
            var enabled = !(supplierValue.Equals(string.Empty)
                        | supplierValue.Equals("-1"));
            this.calraRelSupplierContactLabel.Enabled = enabled;
            this.calraRelSupplierContact.Enabled = enabled;
            this.supplierMail.Enabled = enabled;
            if (!enabled)
            {
                this.supplierMail.Checked = false;
            }
            this.supplierEmployee.Clear();
            this.supplierEmployee.AddRange(this.allSupplierEmployee.FindAll(x => x.parent.Equals("-1") || x.parent.Equals(supplierValue)));
            this.supplierEmployeeBindingList.ResetBindings();
            this.calraRelSupplierContact.Refresh();
        }

        /// <summary>
        /// Same filtering for tasks under a project. This pair has no mail checkbox, so only the
        /// task label and combo are toggled.
        /// </summary>
        private void ProjectSelectedValueChanged(object sender, EventArgs e)
        {
            string projectValue = this.getValueForComboBox(this.calraRelProject);
            var enabled = !(projectValue.Equals(string.Empty)
                        | projectValue.Equals("-1"));
            this.calraRelTaskLabel.Enabled = enabled;
            this.calraRelTask.Enabled = enabled;
            this.task.Clear();
            this.task.AddRange(this.allTask.FindAll(x => x.parent.Equals("-1") || x.parent.Equals(projectValue)));
            this.taskBindingList.ResetBindings();
            this.calraRelTask.Refresh();
        }

        /// <summary>
        /// The employee combo has no dependent list; only its mail checkbox follows the selection.
        /// </summary>
        private void EmployeeSelectedValueChanged(object sender, EventArgs e)
        {
            string employeeValue = this.getValueForComboBox(this.calraRelEmployee);
            var enabled = !(employeeValue.Equals(string.Empty)
                        | employeeValue.Equals("-1"));
            employeeMail.Enabled = enabled;
            if (!enabled)
            {
                this.employeeMail.Checked = false;
            }
        }

        /// <summary>
        /// Validation runs before anything is sent. An empty subject is refused. A start later than
        /// the end is refused, but equal times are allowed. Combos with no selection are sent as
        /// "-1".
        /// </summary>
        private void saveClicked(object sender, EventArgs e)
        {
            if (this.subject.Text.Length < 1)
            {
                CalraRelMessageBox.show(this.resources.GetString("RequiredField"));
                return;
            }

            if (this.dtpStartDate.Value > this.dtpEndDate.Value)
            {
                CalraRelMessageBox.show(this.resources.GetString("FromAfterTo"));
                return;
            }

            CalraRelToDo toDo = new CalraRelToDo();
            toDo.appointment = this.appointment.Checked;
            toDo.privat = this.privat.Checked;
            toDo.priority = this.getValueForComboBox(this.calraRelPriority);
            toDo.start = this.dtpStartDate.Value;
            toDo.ende = this.dtpEndDate.Value;
            StringBuilder notificationValue = new StringBuilder();
            // Joins the values of the checked reminders with ";", e.g. "15;60".
            foreach (CalraRelItemChildObject selectedItem in this.calraRelReminder.CheckedItems)
            {
                notificationValue.Append(selectedItem.value).Append(";");
            }

            // Drops the trailing separator left by the loop.
            if (notificationValue.Length > 0)
            {
                notificationValue.Remove((notificationValue.Length - 1), 1);
            }

            // With no reminder checked, "-1" is sent, the same marker used for empty combos.
            toDo.notification = ((notificationValue.Length <= 0)
                ? "-1"
                : notificationValue.ToString());
            toDo.employee = this.getValueForComboBox(this.calraRelEmployee);
            toDo.employeeMail = this.employeeMail.Checked;
            toDo.customer = this.getValueForComboBox(this.calraRelCustomer);
            toDo.customerEmployee = this.getValueForComboBox(
                this.calraRelCustomerContact);
            toDo.customerEmployeeMail = this.customerMail.Checked;
            toDo.opportunity = this.getValueForComboBox(
                this.calraRelOpportunity);
            toDo.opportunityEmployee = this.getValueForComboBox(
                this.calraRelOpportunityContact);
            toDo.opportunityEmployeeMail = this.opportunityMail.Checked;
            toDo.supplier = this.getValueForComboBox(
                this.calraRelSupplier);
            toDo.supplierEmployee = this.getValueForComboBox(
                this.calraRelSupplierContact);
            toDo.supplierEmployeeMail = this.supplierMail.Checked;
            toDo.project = this.getValueForComboBox(this.calraRelProject);
            toDo.task = this.getValueForComboBox(this.calraRelTask);
            toDo.subject = this.subject.Text;
            toDo.description = this.description.Text;
            toDo.link = this.link.Text;
            XmlDocument result = BrariNorSession.sendXML(toDo.toXml(), true);
            // A null reply does nothing and leaves the form open. A reply with no root element
            // shows the version message. An error reply is shown, and any other reply closes the
            // form.
            if (result != null)
            {
                if (result.DocumentElement == null)
                {
                    CalraRelMessageBox.show(this.resources.GetString("NewCalraRelVersion"));
                }
                else if (BrariNorSession.isErrorResponse(result))
                {
                    BrariNorSession.showMessage(result);
                }
                else
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Replaces every list with data from getCalraRelResources. An empty dictionary ends the
        /// method before anything changes. Every key read below must be present in the dictionary,
        /// or the indexer throws.
        /// </summary>
        private void loadClicked(object sender, EventArgs e)
        {
            var resources = BrariNorSession.getCalraRelResources();
            if (resources.Count == 0)
            {
                return;
            }

            // Reminders go into the combo's Items directly and are added only on the first load,
            // so repeated loads do not duplicate them. The loop starts at 1, so entry 0 of the
            // "reminder" list is never added.
            if (this.calraRelReminder.Items.Count < 1)
            {
                for (var i = 1; (i < resources["reminder"].Count); i++)
                {
                    var reminder = resources["reminder"][i];
                    this.calraRelReminder.Items.Add(reminder);
                }
            }

            this.calraRelReminder.Refresh();

            this.priorities.Clear();
            this.priorities.AddRange(resources["priority"]);
            this.prioritiesBindingList.ResetBindings();
            this.calraRelPriority.Refresh();

            this.employee.Clear();
            this.employee.AddRange(resources["employee"]);
            this.employeeBindingList.ResetBindings();
            this.calraRelEmployee.Refresh();

            this.customer.Clear();
            this.customer.AddRange(resources["customer"]);
            this.customerBindingList.ResetBindings();
            this.calraRelCustomer.Refresh();

            // Rebuilds the full contact list and shows only entries with parent "-1", the same
            // result the customer handler gives with nothing selected. The opportunity, supplier
            // and task blocks below follow this pattern.
            this.allCustomerEmployee.Clear();
            this.customerEmployee.Clear();
            this.allCustomerEmployee.AddRange(resources["customerEmployee"]);
            this.customerEmployee.AddRange(this.allCustomerEmployee.FindAll(x => x.parent.Equals("-1")));
            this.customerEmployeeBindingList.ResetBindings();
            this.calraRelCustomerContact.Refresh();

            this.opportunity.Clear();
            this.opportunity.AddRange(resources["opportunity"]);
            this.opportunityBindingList.ResetBindings();
            this.calraRelOpportunity.Refresh();

            this.allOpportunityEmployee.Clear();
            this.opportunityEmployee.Clear();
            this.allOpportunityEmployee.AddRange(resources["opportunityEmployee"]);
            this.opportunityEmployee.AddRange(this.allOpportunityEmployee.FindAll(x => x.parent.Equals("-1")));
            this.opportunityEmployeeBindingList.ResetBindings();
            this.calraRelOpportunityContact.Refresh();

            this.supplier.Clear();
            this.supplier.AddRange(resources["supplier"]);
            this.supplierBindingList.ResetBindings();
            this.calraRelSupplier.Refresh();

            this.allSupplierEmployee.Clear();
            this.supplierEmployee.Clear();
            this.allSupplierEmployee.AddRange(resources["supplierEmployee"]);
            this.supplierEmployee.AddRange(this.allSupplierEmployee.FindAll(x => x.parent.Equals("-1")));
            this.supplierEmployeeBindingList.ResetBindings();
            this.calraRelSupplierContact.Refresh();

            this.project.Clear();
            this.project.AddRange(resources["project"]);
            this.projectBindingList.ResetBindings();
            this.calraRelProject.Refresh();

            this.allTask.Clear();
            this.task.Clear();
            this.allTask.AddRange(resources["task"]);
            this.task.AddRange(this.allTask.FindAll(x => x.parent.Equals("-1")));
            this.taskBindingList.ResetBindings();
            this.calraRelTask.Refresh();
        }

        /// <summary>
        /// Returns the value of the selected CalraRelItemChildObject. It returns "-1" when the
        /// combo is null, nothing is selected, or the item cannot be cast, because that exception
        /// is swallowed. Callers treat "-1" as "nothing chosen".
        /// </summary>
        private string getValueForComboBox(ComboBox combo)
        {
            try
            {
                if (combo != null && combo.SelectedItem != null)
                {
                    CalraRelItemChildObject selectedItem = (CalraRelItemChildObject)combo.SelectedItem;
                    if (selectedItem != null)
                    {
                        return selectedItem.value;
                    }
                }
            }
            catch (Exception)
            {
            }

            return "-1";
        }

        /// <summary>
        /// Disposes the designer component container when it exists, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Reads the row flags first, because every position depends on them. A flag is true only
        /// when the reply's root attribute equals "true"; a missing attribute, a null reply or an
        /// error reply leaves it false. heightForCombobox grows by 24 px for each visible customer,
        /// opportunity, supplier or project row and by 23 px for the link. For example, with
        /// customer and project shown, the subject sits at y 86+48=134. With mail on, the text
        /// boxes widen by 56 px and the send button moves right. The bound List/BindingList pairs
        /// are created here, and loadClicked needs them.
        /// </summary>
        private void InitializeComponent()
        {
            this.resources = new ResourceManager("BrariNor.Properties.Resources", Assembly.GetExecutingAssembly());
            Size extraSize = new Size(0, 24);
            Size heightForCombobox = new Size(0, 0);
            Size extraSubjectSize = new Size(0, 0);

            // Get settings for section to show
            XmlDocument toDoRightXML = new XmlDocument();
            XmlElement documentRootTodoRight = toDoRightXML.CreateElement("todoRight");
            documentRootTodoRight.AppendChild(BrariNorSession.getLoginXML(toDoRightXML));
            toDoRightXML.AppendChild(documentRootTodoRight);
            XmlDeclaration todoRightXMLDeclaration =
                toDoRightXML.CreateXmlDeclaration("1.0", "utf-8", null);
            toDoRightXML.InsertBefore(todoRightXMLDeclaration, toDoRightXML.DocumentElement);
            XmlDocument result = BrariNorSession.sendXML(toDoRightXML, true);

            bool mail = false;
            bool appointment = false;
            bool customer = false;
            bool opportunity = false;
            bool supplier = false;
            bool project = false;
            bool link = false;
            if (result != null)
            {
                if (result.DocumentElement == null)
                {
                    CalraRelMessageBox.show(this.resources.GetString("NewCalraRelVersion"));
                }
                else if (!BrariNorSession.isErrorResponse(result))
                {
                    // Wird Email aktiviert? Attribut mail
                    mail = result.DocumentElement.Attributes.GetNamedItem("mail") != null && result.DocumentElement.Attributes.GetNamedItem("mail").Value.Equals("true");
                    appointment = result.DocumentElement.Attributes.GetNamedItem("appointment") != null && result.DocumentElement.Attributes.GetNamedItem("appointment").Value.Equals("true");
                    customer = result.DocumentElement.Attributes.GetNamedItem("customer") != null && result.DocumentElement.Attributes.GetNamedItem("customer").Value.Equals("true");
                    opportunity = result.DocumentElement.Attributes.GetNamedItem("opportunity") != null && result.DocumentElement.Attributes.GetNamedItem("opportunity").Value.Equals("true");
                    supplier = result.DocumentElement.Attributes.GetNamedItem("supplier") != null && result.DocumentElement.Attributes.GetNamedItem("supplier").Value.Equals("true");
                    project = result.DocumentElement.Attributes.GetNamedItem("project") != null && result.DocumentElement.Attributes.GetNamedItem("project").Value.Equals("true");
                    link = result.DocumentElement.Attributes.GetNamedItem("link") != null && result.DocumentElement.Attributes.GetNamedItem("link").Value.Equals("true");
                }
            }

            if (mail)
            {
                extraSubjectSize = new Size(56, 0);
            }

            this.settingGroup = new System.Windows.Forms.GroupBox();
            this.calraRelAppointmentLabel = new System.Windows.Forms.Label();
            this.appointment = new System.Windows.Forms.CheckBox();
            this.calraRelPrivatLabel = new System.Windows.Forms.Label();
            this.privat = new System.Windows.Forms.CheckBox();
            this.calraRelPriorityLabel = new System.Windows.Forms.Label();
            this.calraRelPriority = new System.Windows.Forms.ComboBox();
            this.calraRelStartLabel = new System.Windows.Forms.Label();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.calraRelEndLabel = new System.Windows.Forms.Label();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
            this.calraRelCustomerLabel = new System.Windows.Forms.Label();
            this.calraRelCustomer = new System.Windows.Forms.ComboBox();
            this.calraRelOpportunityLabel = new System.Windows.Forms.Label();
            this.calraRelOpportunity = new System.Windows.Forms.ComboBox();
            this.calraRelSupplierLabel = new System.Windows.Forms.Label();
            this.calraRelSupplier = new System.Windows.Forms.ComboBox();
            this.calraRelProjectLabel = new System.Windows.Forms.Label();
            this.calraRelProject = new System.Windows.Forms.ComboBox();
            this.calraRelReminderLabel = new System.Windows.Forms.Label();
            this.calraRelReminder = new CheckedComboBox();
            this.calraRelEmployeeLabel = new System.Windows.Forms.Label();
            this.calraRelEmployee = new System.Windows.Forms.ComboBox();
            this.calraRelCustomerContactLabel = new System.Windows.Forms.Label();
            this.calraRelCustomerContact = new System.Windows.Forms.ComboBox();
            this.calraRelOpportunityContactLabel = new System.Windows.Forms.Label();
            this.calraRelOpportunityContact = new System.Windows.Forms.ComboBox();
            this.calraRelSupplierContactLabel = new System.Windows.Forms.Label();
            this.calraRelSupplierContact = new System.Windows.Forms.ComboBox();
            this.calraRelTaskLabel = new System.Windows.Forms.Label();
            this.calraRelTask = new System.Windows.Forms.ComboBox();
            this.calraRelEmailLabel = new System.Windows.Forms.Label();
            this.employeeMail = new System.Windows.Forms.CheckBox();
            this.customerMail = new System.Windows.Forms.CheckBox();
            this.opportunityMail = new System.Windows.Forms.CheckBox();
            this.supplierMail = new System.Windows.Forms.CheckBox();
            this.subjectLabel = new System.Windows.Forms.Label();
            this.subject = new System.Windows.Forms.TextBox();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.description = new System.Windows.Forms.TextBox();
            this.linkLabel = new System.Windows.Forms.Label();
            this.link = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.settingGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // settingGroup
            // 
            this.settingGroup.Controls.Add(this.calraRelAppointmentLabel);
            this.settingGroup.Controls.Add(this.appointment);
            this.settingGroup.Controls.Add(this.calraRelPrivatLabel);
            this.settingGroup.Controls.Add(this.privat);
            this.settingGroup.Controls.Add(this.calraRelPriorityLabel);
            this.settingGroup.Controls.Add(this.calraRelPriority);
            this.settingGroup.Controls.Add(this.calraRelStartLabel);
            this.settingGroup.Controls.Add(this.dtpStartDate);
            this.settingGroup.Controls.Add(this.dtpStartTime);
            this.settingGroup.Controls.Add(this.calraRelEndLabel);
            this.settingGroup.Controls.Add(this.dtpEndDate);
            this.settingGroup.Controls.Add(this.dtpEndTime);
            this.settingGroup.Controls.Add(this.calraRelCustomerLabel);
            this.settingGroup.Controls.Add(this.calraRelCustomer);
            this.settingGroup.Controls.Add(this.calraRelOpportunityLabel);
            this.settingGroup.Controls.Add(this.calraRelOpportunity);
            this.settingGroup.Controls.Add(this.calraRelSupplierLabel);
            this.settingGroup.Controls.Add(this.calraRelSupplier);
            this.settingGroup.Controls.Add(this.calraRelProjectLabel);
            this.settingGroup.Controls.Add(this.calraRelProject);
            this.settingGroup.Controls.Add(this.calraRelReminderLabel);
            this.settingGroup.Controls.Add(this.calraRelReminder);
            this.settingGroup.Controls.Add(this.calraRelEmployeeLabel);
            this.settingGroup.Controls.Add(this.calraRelEmployee);
            this.settingGroup.Controls.Add(this.calraRelCustomerContactLabel);
            this.settingGroup.Controls.Add(this.calraRelCustomerContact);
            this.settingGroup.Controls.Add(this.calraRelOpportunityContactLabel);
            this.settingGroup.Controls.Add(this.calraRelOpportunityContact);
            this.settingGroup.Controls.Add(this.calraRelSupplierContactLabel);
            this.settingGroup.Controls.Add(this.calraRelSupplierContact);
            this.settingGroup.Controls.Add(this.calraRelTaskLabel);
            this.settingGroup.Controls.Add(this.calraRelTask);
            this.settingGroup.Controls.Add(this.calraRelEmailLabel);
            this.settingGroup.Controls.Add(this.employeeMail);
            this.settingGroup.Controls.Add(this.customerMail);
            this.settingGroup.Controls.Add(this.opportunityMail);
            this.settingGroup.Controls.Add(this.supplierMail);
            this.settingGroup.Controls.Add(this.subjectLabel);
            this.settingGroup.Controls.Add(this.subject);
            this.settingGroup.Controls.Add(this.descriptionLabel);
            this.settingGroup.Controls.Add(this.description);
            this.settingGroup.Controls.Add(this.linkLabel);
            this.settingGroup.Controls.Add(this.link);
            this.settingGroup.Controls.Add(this.btnLoad);
            this.settingGroup.Controls.Add(this.btnSend);
            this.settingGroup.Location = new System.Drawing.Point(14, 4);
            this.settingGroup.Name = "settingGroup";
            this.settingGroup.Size = new System.Drawing.Size(1093, 350);
            this.settingGroup.TabIndex = 0;
            this.settingGroup.TabStop = false;
            // 
            // calraRelPriorityLabel
            // 
            this.calraRelPriorityLabel.AutoSize = true;
            this.calraRelPriorityLabel.Location = new System.Drawing.Point(10, 19);
            this.calraRelPriorityLabel.Name = "calraRelPriorityLabel";
            this.calraRelPriorityLabel.Size = new System.Drawing.Size(149, 13);
            // 
            // calraRelPriority
            // 
            this.calraRelPriority.DisplayMember = "name";
            this.calraRelPriority.FormattingEnabled = true;
            this.calraRelPriority.Location = new System.Drawing.Point(150, 14);
            this.calraRelPriority.Name = "calraRelPriority";
            this.calraRelPriority.Size = new System.Drawing.Size(360, 21);
            this.calraRelPriority.TabIndex = 1;
            this.calraRelPriority.ValueMember = "value";
            // 
            // calraRelAppointmentLabel
            // 
            this.calraRelAppointmentLabel.AutoSize = true;
            this.calraRelAppointmentLabel.Location = new System.Drawing.Point(520, 19);
            this.calraRelAppointmentLabel.Name = "calraRelAppointmentLabel";
            this.calraRelAppointmentLabel.Size = new System.Drawing.Size(150, 13);
            this.calraRelAppointmentLabel.Visible = appointment;
            // 
            // appointment
            // 
            this.appointment.Location = new System.Drawing.Point(675, 16);
            this.appointment.Name = "appointment";
            this.appointment.Size = new System.Drawing.Size(130, 17);
            this.appointment.TabIndex = 2;
            this.appointment.CheckedChanged += new System.EventHandler(this.AppointmentCheckedChanged);
            this.appointment.Visible = appointment;
            // 
            // calraRelPrivatLabel
            // 
            this.calraRelPrivatLabel.AutoSize = true;
            this.calraRelPrivatLabel.Location = new System.Drawing.Point(805, 19);
            this.calraRelPrivatLabel.Name = "calraRelPrivatLabel";
            this.calraRelPrivatLabel.Size = new System.Drawing.Size(35, 13);
            this.calraRelPrivatLabel.Enabled = false;
            this.calraRelPrivatLabel.Visible = appointment;
            // 
            // privat
            // 
            this.privat.Location = new System.Drawing.Point(850, 16);
            this.privat.Name = "private";
            this.privat.Size = new System.Drawing.Size(130, 17);
            this.privat.TabIndex = 2;
            this.privat.Enabled = false;
            this.privat.Visible = appointment;
            // 
            // calraRelStartLabel
            // 
            this.calraRelStartLabel.AutoSize = true;
            this.calraRelStartLabel.Location = new System.Drawing.Point(10, 41);
            this.calraRelStartLabel.Name = "calraRelStartLabel";
            this.calraRelStartLabel.Size = new System.Drawing.Size(140, 13);
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.CustomFormat = "ddd dd.MM.yyyy";
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartDate.Location = new System.Drawing.Point(150, 38);
            this.dtpStartDate.MinimumSize = new System.Drawing.Size(232, 21);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(232, 21);
            this.dtpStartDate.TabIndex = 3;
            this.dtpStartDate.ValueChanged += new System.EventHandler(this.FromDateValueChanged);
            this.dtpStartTime.CustomFormat = "HH:mm";
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartTime.Location = new System.Drawing.Point(385, 38);
            this.dtpStartTime.MinimumSize = new System.Drawing.Size(125, 21);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.ShowUpDown = true;
            this.dtpStartTime.Size = new System.Drawing.Size(125, 21);
            this.dtpStartTime.TabIndex = 4;
            this.dtpStartTime.ValueChanged += new System.EventHandler(this.FromTimeValueChanged);
            // 
            // calraRelReminderLabel
            // 
            this.calraRelReminderLabel.AutoSize = true;
            this.calraRelReminderLabel.Location = new System.Drawing.Point(520, 41);
            this.calraRelReminderLabel.Name = "calraRelReminderLabel";
            this.calraRelReminderLabel.Size = new System.Drawing.Size(150, 13);
            this.calraRelReminderLabel.Enabled = false;
            this.calraRelReminderLabel.Visible = appointment;
            // 
            // calraRelReminder
            // 
            this.calraRelReminder.CheckOnClick = true;
            this.calraRelReminder.DisplayMember = "name";
            this.calraRelReminder.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.calraRelReminder.DropDownHeight = 1;
            this.calraRelReminder.Enabled = false;
            this.calraRelReminder.FormattingEnabled = true;
            this.calraRelReminder.IntegralHeight = false;
            this.calraRelReminder.MaxDropDownItems = 30;
            this.calraRelReminder.Location = new System.Drawing.Point(675, 38);
            this.calraRelReminder.Name = "calraRelReminder";
            this.calraRelReminder.Size = new System.Drawing.Size(350, 210);
            this.calraRelReminder.TabIndex = 5;
            this.calraRelReminder.ValueSeparator = ", ";
            this.calraRelReminder.ValueMember = "value";
            this.calraRelReminder.Visible = appointment;
            // 
            // calraRelEmailLabel
            // 
            this.calraRelEmailLabel.AutoSize = true;
            this.calraRelEmailLabel.Location = new System.Drawing.Point(1035, 34);
            this.calraRelEmailLabel.Name = "calraRelEmailLabel";
            this.calraRelEmailLabel.Size = new System.Drawing.Size(41, 26);
            this.calraRelEmailLabel.Visible = mail;
            // 
            // calraRelEndLabel
            // 
            this.calraRelEndLabel.AutoSize = true;
            this.calraRelEndLabel.Location = new System.Drawing.Point(10, 66);
            this.calraRelEndLabel.Name = "calraRelEndLabel";
            this.calraRelEndLabel.Size = new System.Drawing.Size(140, 13);
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.CustomFormat = "ddd dd.MM.yyyy";
            this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndDate.Location = new System.Drawing.Point(150, 62);
            this.dtpEndDate.MinimumSize = new System.Drawing.Size(232, 21);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(232, 21);
            this.dtpEndDate.TabIndex = 6;
            this.dtpEndDate.Value = DateTime.Now.AddMinutes(15);
            this.dtpEndDate.ValueChanged += new System.EventHandler(this.ToDateValueChanged);
            this.dtpEndTime.CustomFormat = "HH:mm";
            this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndTime.Location = new System.Drawing.Point(385, 62);
            this.dtpEndTime.MinimumSize = new System.Drawing.Size(125, 21);
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.ShowUpDown = true;
            this.dtpEndTime.Size = new System.Drawing.Size(125, 21);
            this.dtpEndTime.TabIndex = 7;
            this.dtpEndTime.Value = DateTime.Now.AddMinutes(15);
            this.dtpEndTime.ValueChanged += new System.EventHandler(this.ToTimeValueChanged);
            // 
            // calraRelEmployeeLabel
            // 
            this.calraRelEmployeeLabel.AutoSize = true;
            this.calraRelEmployeeLabel.Location = new System.Drawing.Point(520, 66);
            this.calraRelEmployeeLabel.Name = "calraRelEmployeeLabel";
            this.calraRelEmployeeLabel.Size = new System.Drawing.Size(150, 13);
            // 
            // calraRelEmployee
            // 
            this.calraRelEmployee.DisplayMember = "name";
            this.calraRelEmployee.FormattingEnabled = true;
            this.calraRelEmployee.Location = new System.Drawing.Point(675, 62);
            this.calraRelEmployee.Name = "calraRelEmployee";
            this.calraRelEmployee.Size = new System.Drawing.Size(350, 21);
            this.calraRelEmployee.TabIndex = 8;
            this.calraRelEmployee.ValueMember = "value";
            this.calraRelEmployee.SelectedIndexChanged += new System.EventHandler(this.EmployeeSelectedValueChanged);
            // 
            // employeeMail
            // 
            this.employeeMail.AutoSize = true;
            this.employeeMail.Location = new System.Drawing.Point(1045, 66);
            this.employeeMail.Name = "employeeMail";
            this.employeeMail.Size = new System.Drawing.Size(15, 14);
            this.employeeMail.Enabled = false;
            this.employeeMail.TabIndex = 9;
            this.employeeMail.UseVisualStyleBackColor = true;
            this.employeeMail.Visible = mail;
            // 
            // calraRelCustomerLabel
            // 
            this.calraRelCustomerLabel.AutoSize = true;
            this.calraRelCustomerLabel.Location = new System.Drawing.Point(10, 90);
            this.calraRelCustomerLabel.Name = "calraRelCustomerLabel";
            this.calraRelCustomerLabel.Size = new System.Drawing.Size(140, 13);
            this.calraRelCustomerLabel.Visible = customer;
            // 
            // calraRelCustomer
            // 
            this.calraRelCustomer.DisplayMember = "name";
            this.calraRelCustomer.FormattingEnabled = true;
            this.calraRelCustomer.Location = new System.Drawing.Point(150, 86);
            this.calraRelCustomer.Name = "calraRelCustomer";
            this.calraRelCustomer.Size = new System.Drawing.Size(360, 21);
            this.calraRelCustomer.Sorted = true;
            this.calraRelCustomer.TabIndex = 10;
            this.calraRelCustomer.ValueMember = "value";
            this.calraRelCustomer.SelectedIndexChanged += new System.EventHandler(this.CustomerSelectedValueChanged);
            this.calraRelCustomer.Visible = customer;
            // 
            // calraRelCustomerContactLabel
            // 
            this.calraRelCustomerContactLabel.AutoSize = true;
            this.calraRelCustomerContactLabel.Location = new System.Drawing.Point(520, 90);
            this.calraRelCustomerContactLabel.Name = "calraRelCustomerContactLabel";
            this.calraRelCustomerContactLabel.Size = new System.Drawing.Size(150, 13);
            this.calraRelCustomerContactLabel.Enabled = false;
            this.calraRelCustomerContactLabel.Visible = customer;
            // 
            // calraRelCustomerContact
            // 
            this.calraRelCustomerContact.DisplayMember = "name";
            this.calraRelCustomerContact.FormattingEnabled = true;
            this.calraRelCustomerContact.Location = new System.Drawing.Point(675, 86);
            this.calraRelCustomerContact.Name = "calraRelCustomerContact";
            this.calraRelCustomerContact.Size = new System.Drawing.Size(350, 21);
            this.calraRelCustomerContact.Sorted = true;
            this.calraRelCustomerContact.Enabled = false;
            this.calraRelCustomerContact.TabIndex = 11;
            this.calraRelCustomerContact.ValueMember = "value";
            this.calraRelCustomerContact.Visible = customer;
            // 
            // customerMail
            // 
            this.customerMail.AutoSize = true;
            this.customerMail.Location = new System.Drawing.Point(1045, 90);
            this.customerMail.Name = "customerMail";
            this.customerMail.Size = new System.Drawing.Size(15, 14);
            this.customerMail.Enabled = false;
            this.customerMail.TabIndex = 12;
            this.customerMail.UseVisualStyleBackColor = true;
            this.customerMail.Visible = mail && customer;
            // 
            if (customer)
            {
                heightForCombobox += extraSize;
            }
            // calraRelOpportunityLabel
            // 
            this.calraRelOpportunityLabel.AutoSize = true;
            this.calraRelOpportunityLabel.Location = new System.Drawing.Point(10, 90 + heightForCombobox.Height);
            this.calraRelOpportunityLabel.Name = "calraRelOpportunityLabel";
            this.calraRelOpportunityLabel.Size = new System.Drawing.Size(140, 13);
            this.calraRelOpportunityLabel.Visible = opportunity;
            // 
            // calraRelOpportunity
            // 
            this.calraRelOpportunity.DisplayMember = "name";
            this.calraRelOpportunity.FormattingEnabled = true;
            this.calraRelOpportunity.Location = new System.Drawing.Point(150, 86 + heightForCombobox.Height);
            this.calraRelOpportunity.Name = "calraRelOpportunity";
            this.calraRelOpportunity.Size = new System.Drawing.Size(360, 21);
            this.calraRelOpportunity.Sorted = true;
            this.calraRelOpportunity.TabIndex = 13;
            this.calraRelOpportunity.ValueMember = "value";
            this.calraRelOpportunity.SelectedIndexChanged += new System.EventHandler(this.OpportunitySelectedValueChanged);
            this.calraRelOpportunity.Visible = opportunity;
            this.calraRelOpportunityContactLabel.AutoSize = true;
            this.calraRelOpportunityContactLabel.Location = new System.Drawing.Point(520, 90 + heightForCombobox.Height);
            this.calraRelOpportunityContactLabel.Name = "calraRelOpportunityContactLabel";
            this.calraRelOpportunityContactLabel.Size = new System.Drawing.Size(150, 13);
            this.calraRelOpportunityContactLabel.Enabled = false;
            this.calraRelOpportunityContactLabel.Visible = opportunity;
            // 
            // calraRelOpportunityContact
            // 
            this.calraRelOpportunityContact.DisplayMember = "name";
            this.calraRelOpportunityContact.FormattingEnabled = true;
            this.calraRelOpportunityContact.Location = new System.Drawing.Point(675, 86 + heightForCombobox.Height);
            this.calraRelOpportunityContact.Name = "calraRelOpportunityContact";
            this.calraRelOpportunityContact.Size = new System.Drawing.Size(350, 21);
            this.calraRelOpportunityContact.Enabled = false;
            this.calraRelOpportunityContact.Sorted = true;
            this.calraRelOpportunityContact.TabIndex = 14;
            this.calraRelOpportunityContact.ValueMember = "value";
            this.calraRelOpportunityContact.Visible = opportunity;
            // 
            // opportunityMail
            // 
            this.opportunityMail.AutoSize = true;
            this.opportunityMail.Location = new System.Drawing.Point(1045, 90 + heightForCombobox.Height);
            this.opportunityMail.Name = "opportunityMail";
            this.opportunityMail.Size = new System.Drawing.Size(15, 14);
            this.opportunityMail.Enabled = false;
            this.opportunityMail.TabIndex = 15;
            this.opportunityMail.UseVisualStyleBackColor = true;
            this.opportunityMail.Visible = mail && opportunity;
            // 
            if (opportunity)
            {
                heightForCombobox += extraSize;
            }

            this.calraRelSupplierLabel.AutoSize = true;
            this.calraRelSupplierLabel.Location = new System.Drawing.Point(10, 90 + heightForCombobox.Height);
            this.calraRelSupplierLabel.Name = "calraRelSupplierLabel";
            this.calraRelSupplierLabel.Size = new System.Drawing.Size(140, 13);
            this.calraRelSupplierLabel.Visible = supplier;
            // 
            // calraRelSupplier
            // 
            this.calraRelSupplier.DisplayMember = "name";
            this.calraRelSupplier.FormattingEnabled = true;
            this.calraRelSupplier.Location = new System.Drawing.Point(150, 86 + heightForCombobox.Height);
            this.calraRelSupplier.Name = "calraRelSupplier";
            this.calraRelSupplier.Size = new System.Drawing.Size(360, 21);
            this.calraRelSupplier.TabIndex = 16;
            this.calraRelSupplier.Sorted = true;
            this.calraRelSupplier.ValueMember = "value";
            this.calraRelSupplier.SelectedIndexChanged += new System.EventHandler(this.SupplierSelectedValueChanged);
            this.calraRelSupplier.Visible = supplier;
            this.calraRelSupplierContactLabel.AutoSize = true;
            this.calraRelSupplierContactLabel.Location = new System.Drawing.Point(520, 90 + heightForCombobox.Height);
            this.calraRelSupplierContactLabel.Name = "calraRelSupplierContactLabel";
            this.calraRelSupplierContactLabel.Size = new System.Drawing.Size(150, 13);
            this.calraRelSupplierContactLabel.Enabled = false;
            this.calraRelSupplierContactLabel.Visible = supplier;
            // 
            // calraRelSupplierContact
            // 
            this.calraRelSupplierContact.DisplayMember = "name";
            this.calraRelSupplierContact.FormattingEnabled = true;
            this.calraRelSupplierContact.Location = new System.Drawing.Point(675, 86 + heightForCombobox.Height);
            this.calraRelSupplierContact.Name = "calraRelSupplierContact";
            this.calraRelSupplierContact.Size = new System.Drawing.Size(350, 21);
            this.calraRelSupplierContact.Sorted = true;
            this.calraRelSupplierContact.Enabled = false;
            this.calraRelSupplierContact.TabIndex = 17;
            this.calraRelSupplierContact.ValueMember = "value";
            this.calraRelSupplierContact.Visible = supplier;
            // 
            // supplierMail
            // 
            this.supplierMail.AutoSize = true;
            this.supplierMail.Location = new System.Drawing.Point(1045, 90 + heightForCombobox.Height);
            this.supplierMail.Name = "supplierMail";
            this.supplierMail.Size = new System.Drawing.Size(15, 14);
            this.supplierMail.Enabled = false;
            this.supplierMail.TabIndex = 18;
            this.supplierMail.UseVisualStyleBackColor = true;
            this.supplierMail.Visible = mail && supplier;
            // 
            if (supplier)
            {
                heightForCombobox += extraSize;
            }

            this.calraRelProjectLabel.AutoSize = true;
            this.calraRelProjectLabel.Location = new System.Drawing.Point(10, 90 + heightForCombobox.Height);
            this.calraRelProjectLabel.Name = "calraRelProjectLabel";
            this.calraRelProjectLabel.Size = new System.Drawing.Size(140, 13);
            this.calraRelProjectLabel.Visible = project;
            // 
            // calraRelProject
            // 
            this.calraRelProject.DisplayMember = "name";
            this.calraRelProject.FormattingEnabled = true;
            this.calraRelProject.Location = new System.Drawing.Point(150, 86 + heightForCombobox.Height);
            this.calraRelProject.Name = "calraRelProject";
            this.calraRelProject.Size = new System.Drawing.Size(360, 21);
            this.calraRelProject.Sorted = true;
            this.calraRelProject.TabIndex = 19;
            this.calraRelProject.ValueMember = "value";
            this.calraRelProject.SelectedIndexChanged += new System.EventHandler(this.ProjectSelectedValueChanged);
            this.calraRelProject.Visible = project;
            // 
            // calraRelTaskLabel
            // 
            this.calraRelTaskLabel.AutoSize = true;
            this.calraRelTaskLabel.Location = new System.Drawing.Point(520, 90 + heightForCombobox.Height);
            this.calraRelTaskLabel.Name = "calraRelTaskLabel";
            this.calraRelTaskLabel.Size = new System.Drawing.Size(150, 13);
            this.calraRelTaskLabel.Enabled = false;
            this.calraRelTaskLabel.Visible = project;
            // 
            // calraRelTask
            // 
            this.calraRelTask.DisplayMember = "name";
            this.calraRelTask.FormattingEnabled = true;
            this.calraRelTask.Location = new System.Drawing.Point(675, 86 + heightForCombobox.Height);
            this.calraRelTask.Name = "calraRelTask";
            this.calraRelTask.Size = new System.Drawing.Size(350, 21);
            this.calraRelTask.Sorted = true;
            this.calraRelTask.Enabled = false;
            this.calraRelTask.TabIndex = 20;
            this.calraRelTask.ValueMember = "value";
            this.calraRelTask.Visible = project;
            if (project)
            {
                heightForCombobox += extraSize;
            }

            // 
            // subjectLabel
            // 
            this.subjectLabel.AutoSize = true;
            this.subjectLabel.Location = new System.Drawing.Point(10, 90 + heightForCombobox.Height);
            this.subjectLabel.Name = "subjectLabel";
            this.subjectLabel.Size = new System.Drawing.Size(140, 26);
            // 
            // subject
            // 
            this.subject.Location = new System.Drawing.Point(150, 86 + heightForCombobox.Height);
            this.subject.Name = "subject";
            this.subject.Size = new System.Drawing.Size(875, 20) + extraSubjectSize;
            this.subject.TabIndex = 21;
            this.subject.Tag = "";
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(10, 113 + heightForCombobox.Height);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(140, 26);
            // 
            // description
            // 
            this.description.Location = new System.Drawing.Point(150, 109 + heightForCombobox.Height);
            this.description.Multiline = true;
            this.description.Name = "description";
            this.description.Size = new System.Drawing.Size(875, 81) + extraSubjectSize;
            this.description.TabIndex = 22;
            this.description.Tag = "";
            // 
            // linkLabel
            // 
            this.linkLabel.AutoSize = true;
            this.linkLabel.Location = new System.Drawing.Point(10, 197 + heightForCombobox.Height);
            this.linkLabel.Name = "linkLabel";
            this.linkLabel.Size = new System.Drawing.Size(140, 26);
            this.linkLabel.Visible = link;
            // 
            // link
            // 
            this.link.Location = new System.Drawing.Point(150, 193 + heightForCombobox.Height);
            this.link.Name = "link";
            this.link.Size = new System.Drawing.Size(875, 21) + extraSubjectSize;
            this.link.TabIndex = 23;
            this.link.Tag = "";
            this.link.Visible = link;
            if (link)
            {
                heightForCombobox += new Size(0, 23);
            }

            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(149, 200 + heightForCombobox.Height);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(140, 23);
            this.btnLoad.TabIndex = 24;
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.loadClicked);
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(886, 200) + heightForCombobox + extraSubjectSize;
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(140, 23);
            this.btnSend.TabIndex = 25;
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.saveClicked);
            this.Text = this.resources.GetString("CalrarelToDo");
            this.calraRelAppointmentLabel.Text = this.resources.GetString("CreateAppointment")
                        + ":";
            this.calraRelPrivatLabel.Text = this.resources.GetString("Private")
                        + ":";
            this.calraRelPriorityLabel.Text = this.resources.GetString("Priority")
                        + ":";
            this.calraRelStartLabel.Text = this.resources.GetString("DateFrom");
            this.calraRelEndLabel.Text = this.resources.GetString("DateTo");
            this.calraRelCustomerLabel.Text = this.resources.GetString("Customer") + ":";
            this.calraRelOpportunityLabel.Text = this.resources.GetString("Opportunity") + ":";
            this.calraRelSupplierLabel.Text = this.resources.GetString("Supplier") + ":";
            this.calraRelProjectLabel.Text = this.resources.GetString("Project") + ":";
            this.calraRelReminderLabel.Text = this.resources.GetString("Reminder") + ":";
            this.calraRelEmployeeLabel.Text = this.resources.GetString("Employee") + ":";
            this.calraRelCustomerContactLabel.Text = this.resources.GetString("CustomerEmployee") + ":";
            this.calraRelOpportunityContactLabel.Text = this.resources.GetString("OpportunityContact") + ":";
            this.calraRelSupplierContactLabel.Text = this.resources.GetString("SupplierEmployee") + ":";
            this.calraRelTaskLabel.Text = this.resources.GetString("Task") + ":";
            this.calraRelEmailLabel.Text = this.resources.GetString("SendMail")
                        .Replace("<br>", Environment.NewLine) + ":";
            this.subjectLabel.Text = this.resources.GetString("Subject")
                        + ":*";
            this.descriptionLabel.Text = this.resources.GetString("Description") + ":";
            this.linkLabel.Text = this.resources.GetString("Link") + ":";
            this.btnLoad.Text = this.resources.GetString("LoadResources");
            this.btnSend.Text = this.resources.GetString("Save");
            this.priorities = new List<CalraRelItemChildObject>();
            this.prioritiesBindingList = new BindingList<CalraRelItemChildObject>(this.priorities);
            this.calraRelPriority.DataSource = this.prioritiesBindingList;
            this.employee = new List<CalraRelItemChildObject>();
            this.employeeBindingList = new BindingList<CalraRelItemChildObject>(this.employee);
            this.calraRelEmployee.DataSource = this.employeeBindingList;
            this.customer = new List<CalraRelItemChildObject>();
            this.customerBindingList = new BindingList<CalraRelItemChildObject>(this.customer);
            this.calraRelCustomer.DataSource = this.customerBindingList;
            this.customerEmployee = new List<CalraRelItemChildObject>();
            this.allCustomerEmployee = new List<CalraRelItemChildObject>();
            this.customerEmployeeBindingList = new BindingList<CalraRelItemChildObject>(this.customerEmployee);
            this.calraRelCustomerContact.DataSource = this.customerEmployeeBindingList;
            this.opportunity = new List<CalraRelItemChildObject>();
            this.opportunityBindingList = new BindingList<CalraRelItemChildObject>(this.opportunity);
            this.calraRelOpportunity.DataSource = this.opportunityBindingList;
            this.opportunityEmployee = new List<CalraRelItemChildObject>();
            this.allOpportunityEmployee = new List<CalraRelItemChildObject>();
            this.opportunityEmployeeBindingList = new BindingList<CalraRelItemChildObject>(this.opportunityEmployee);
            this.calraRelOpportunityContact.DataSource = this.opportunityEmployeeBindingList;
            this.supplier = new List<CalraRelItemChildObject>();
            this.supplierBindingList = new BindingList<CalraRelItemChildObject>(this.supplier);
            this.calraRelSupplier.DataSource = this.supplierBindingList;
            this.supplierEmployee = new List<CalraRelItemChildObject>();
            this.allSupplierEmployee = new List<CalraRelItemChildObject>();
            this.supplierEmployeeBindingList = new BindingList<CalraRelItemChildObject>(this.supplierEmployee);
            this.calraRelSupplierContact.DataSource = this.supplierEmployeeBindingList;
            this.project = new List<CalraRelItemChildObject>();
            this.projectBindingList = new BindingList<CalraRelItemChildObject>(this.project);
            this.calraRelProject.DataSource = this.projectBindingList;
            this.task = new List<CalraRelItemChildObject>();
            this.allTask = new List<CalraRelItemChildObject>();
            this.taskBindingList = new BindingList<CalraRelItemChildObject>(this.task);
            this.calraRelTask.DataSource = this.taskBindingList;
            this.settingGroup.Size = new System.Drawing.Size(1038, 230) + heightForCombobox + extraSubjectSize;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1062, 247) + heightForCombobox + extraSubjectSize;
            this.Controls.Add(this.settingGroup);
            this.Name = "CalraRelToDoForm";
            this.settingGroup.ResumeLayout(false);
            this.settingGroup.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
