/*
 * Shows a dialog where the user picks which Outlook appointments to synchronize and into which
 * calendar, then hands the choice to the sync controller. Two radio buttons switch between the
 * selected appointments and a date range. The date range is either filled from a preset interval
 * combo or set by hand with start and end pickers, each of which is switched on by its own
 * checkbox. On Load, stored settings from the exe configuration restore the interval and calendar.
 * Clicking sync packs every control's state into a filter object and closes the form only if the
 * controller accepts it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using BrariNor.control;
using BrariNor.model;
using log4net;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace BrariNor.view
{

    public class CalraRelAppointmentSyncFilterForm : CalraRelForm
    {
        private IContainer components;
        private GroupBox settingGroup;
        private ComboBox TimeInterval;
        private RadioButton selectedTime;
        private RadioButton selectedAppointments;
        private CheckBox ToUse;
        private CheckBox FromUse;
        private DateTimePicker dtpEnd;
        private DateTimePicker dtpStart;
        private Button btnAppSync;
        private Button btnCancel;
        /// <summary>
        /// Created inside InitializeComponent, so nothing may call GetString on it before that
        /// method has run.
        /// </summary>
        private ResourceManager resources;
        private ComboBox calraRelCalendar;
        private BrariNor.control.CalraRelAppointmentSync appSync;
        private Label calraRelCalendarLabel;
        private Label TimeToLabel;
        private Label TimeFromLabel;
        private Label TimeIntervalLabel;
        
        public CalraRelAppointmentSyncFilterForm(BrariNor.control.CalraRelAppointmentSync appSync)
        {
            this.appSync = appSync;
           
            // Must run before the list building below, because it creates the ResourceManager
            // those lines read from.
            this.InitializeComponent();
            // The values "1" to "8" are the codes that changeDateInterval switches on. "1" has no
            // case of its own and so takes the default branch.
            List<CalraRelItemObject> list = new List<CalraRelItemObject>();
            list.Add(new CalraRelItemObject("1", resources.GetString("FILTER_ALL")));
            list.Add(new CalraRelItemObject("2", resources.GetString("FILTER_TODAY")));
            list.Add(new CalraRelItemObject("3", resources.GetString("FILTER_WEEK")));
            list.Add(new CalraRelItemObject("4", resources.GetString("FILTER_MONTH")));
            list.Add(new CalraRelItemObject("5", resources.GetString("FILTER_YEAR")));
            list.Add(new CalraRelItemObject("6", resources.GetString("TheNext6Weeks")));
            list.Add(new CalraRelItemObject("7", resources.GetString("TheNext30Days")));
            list.Add(new CalraRelItemObject("8", resources.GetString("TheNext90Days")));
            BindingSource bindingSource = new BindingSource();
            bindingSource.DataSource = list;
            TimeInterval.DataSource = bindingSource;

            // Each item's "value" member is the calendar id that btnAppSync_Click later sends,
            // because the combo's ValueMember is "value".
            List<CalraRelItemObject> CalraRelList = BrariNorSession.getCalraRelCalendarData();
            BindingSource CalraRelListBindingSource = new BindingSource();
            CalraRelListBindingSource.DataSource = CalraRelList;
            calraRelCalendar.DataSource = CalraRelListBindingSource;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnAppSync_Click(object sender, EventArgs e)
        {
            CalraRelCalendarFilter filter = new CalraRelCalendarFilter();

            // Both dates are copied in every mode. The mOnlySelected, mUseStart and mUseEnde flags
            // tell the receiver which of them apply.
            filter.mStart = dtpStart.Value;
            filter.mEnde = dtpEnd.Value;
            if (selectedAppointments.Checked)
            {
                filter.mOnlySelected = true;
            }
            else
            {
                filter.mOnlySelected = false;
            }
            filter.mUseStart = FromUse.Checked;
            filter.mUseEnde = ToUse.Checked;
            // If either combo has no selection, SelectedValue is null and ToString throws. An
            // empty calendar list from the session leads to this.
            filter.mTimeInterval = TimeInterval.SelectedValue.ToString();
            filter.mCalraRelKalenderId = calraRelCalendar.SelectedValue.ToString();
            // When sendData returns false the dialog stays open, so the user can change the filter
            // and try again.
            if (appSync.sendData(filter))
            {
                Close();
            }
        }

        /// <summary>
        /// Re-checks and re-enables both bounds first. changeDateInterval then unchecks them again
        /// for code "1" or any unknown code.
        /// </summary>
        private void TimeInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            FromUse.Checked = true;
            ToUse.Checked = true;
            dtpStart.Enabled = true;
            dtpEnd.Enabled = true;
            changeDateInterval(TimeInterval.SelectedValue.ToString());
        }

        /// <summary>
        /// Only disables the date controls. They are enabled again by selectedTime_CheckedChanged,
        /// because switching radios raises CheckedChanged on the button that turns on.
        /// </summary>
        private void selectedAppointments_CheckedChanged(object sender, EventArgs e)
        {
            FromUse.Enabled = false;
            ToUse.Enabled = false;
            dtpStart.Enabled = false;
            dtpEnd.Enabled =  false;
        }

        private void selectedTime_CheckedChanged(object sender, EventArgs e)
        {
            FromUse.Enabled = true;
            ToUse.Enabled = true;
            dtpStart.Enabled = true;
            dtpEnd.Enabled = true;
        }

        /// <summary>
        /// The "url", "timeinterval" and "timocalendar" keys must all exist in appSettings, because
        /// .Value is read on the indexer's result directly. A non-empty url is what decides whether
        /// the stored interval and calendar are restored.
        /// </summary>
        private void SyncSetting_Load(object sender, EventArgs e)
        {
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            String url = configuration.AppSettings.Settings["url"].Value;
            if (!String.IsNullOrEmpty(url))
            {
                TimeInterval.SelectedValue = configuration.AppSettings.Settings["timeinterval"].Value;
                calraRelCalendar.SelectedValue = configuration.AppSettings.Settings["timocalendar"].Value;
                changeDateInterval(TimeInterval.SelectedValue.ToString());
            }
        }

        /// <summary>
        /// newDateTime is today at midnight. Every preset except "2" bases its dates on it, and
        /// every preset except the default switches the form to date-range mode.
        /// </summary>
        private void changeDateInterval(String timeInterval)
        {
            DateTime dateTimeNow = DateTime.Now;
            DateTime newDateTime = new DateTime(dateTimeNow.Year, dateTimeNow.Month, dateTimeNow.Day, 0, 0, 0);
            switch (timeInterval)
            {
                // "2" puts both pickers at the current time, not at midnight.
                case "2":
                    dtpStart.Value = dateTimeNow;
                    dtpEnd.Value = dateTimeNow;
                    selectedTime.Checked = true;
                    break;
                case "3":
                    // Formatting DayOfWeek with "d" gives 0 for Sunday through 6 for Saturday.
                    // Sunday is mapped to 7 so that weeks start on Monday. On a Wednesday (3) the
                    // start is today minus 2 days, which is Monday. On a Sunday it is minus 6
                    // days, the Monday before. The end is 6 days after the start, which is Sunday.
                    int DayOfWeek = Convert.ToInt32(dateTimeNow.DayOfWeek.ToString("d"));
                    dtpStart.Value = newDateTime.AddDays((1 - ((DayOfWeek == 0) ? 7 : DayOfWeek)));
                    dtpEnd.Value = dtpStart.Value.AddDays(6);
                    selectedTime.Checked = true;
                    break;
                case "4":
                    // DaysInMonth yields the last day of the month, for example 29 for February in
                    // a leap year.
                    dtpStart.Value = new DateTime(dateTimeNow.Year, dateTimeNow.Month, 1, 0, 0, 0);
                    dtpEnd.Value = new DateTime(dateTimeNow.Year, dateTimeNow.Month, DateTime.DaysInMonth(dateTimeNow.Year, dateTimeNow.Month), 0, 0, 0);
                    selectedTime.Checked = true;
                    break;
                case "5":
                    dtpStart.Value = new DateTime(dateTimeNow.Year, 1, 1, 0, 0, 0);
                    dtpEnd.Value = new DateTime(dateTimeNow.Year, 12, 31, 0, 0, 0);
                    selectedTime.Checked = true;
                    break;
                // Cases "6" to "8" start today at midnight and end 42, 30 and 90 days later.
                case "6":
                    dtpStart.Value = new DateTime(dateTimeNow.Year, dateTimeNow.Month, dateTimeNow.Day, 0, 0, 0);
                    dtpEnd.Value = newDateTime.AddDays(6*7);
                    selectedTime.Checked = true;
                    break;
                case "7":
                    dtpStart.Value = new DateTime(dateTimeNow.Year, dateTimeNow.Month, dateTimeNow.Day, 0, 0, 0);
                    dtpEnd.Value = newDateTime.AddDays(30);
                    selectedTime.Checked = true;
                    break;
                case "8":
                    dtpStart.Value = new DateTime(dateTimeNow.Year, dateTimeNow.Month, dateTimeNow.Day, 0, 0, 0);
                    dtpEnd.Value = newDateTime.AddDays(90);
                    selectedTime.Checked = true;
                    break;
                // Unchecking both boxes means neither date bound is used. The pickers show the
                // current month only as a starting point for manual edits.
                default:
                    FromUse.Checked = false;
                    ToUse.Checked = false;
                    dtpStart.Value = new DateTime(dateTimeNow.Year, dateTimeNow.Month, 1, 0, 0, 0);
                    dtpEnd.Value = new DateTime(dateTimeNow.Year, dateTimeNow.Month, DateTime.DaysInMonth(dateTimeNow.Year, dateTimeNow.Month), 0, 0, 0);
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the layout, and also creates the ResourceManager and fills in every caption from
        /// it. The labels have size 0 with AutoSize on, so they grow once their text is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.settingGroup = new System.Windows.Forms.GroupBox();
            this.calraRelCalendarLabel = new System.Windows.Forms.Label();
            this.TimeToLabel = new System.Windows.Forms.Label();
            this.TimeFromLabel = new System.Windows.Forms.Label();
            this.TimeIntervalLabel = new System.Windows.Forms.Label();
            this.calraRelCalendar = new System.Windows.Forms.ComboBox();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.ToUse = new System.Windows.Forms.CheckBox();
            this.FromUse = new System.Windows.Forms.CheckBox();
            this.TimeInterval = new System.Windows.Forms.ComboBox();
            this.selectedTime = new System.Windows.Forms.RadioButton();
            this.selectedAppointments = new System.Windows.Forms.RadioButton();
            this.btnAppSync = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.settingGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // settingGroup
            // 
            this.settingGroup.Controls.Add(this.calraRelCalendarLabel);
            this.settingGroup.Controls.Add(this.TimeToLabel);
            this.settingGroup.Controls.Add(this.TimeFromLabel);
            this.settingGroup.Controls.Add(this.TimeIntervalLabel);
            this.settingGroup.Controls.Add(this.calraRelCalendar);
            this.settingGroup.Controls.Add(this.dtpEnd);
            this.settingGroup.Controls.Add(this.dtpStart);
            this.settingGroup.Controls.Add(this.ToUse);
            this.settingGroup.Controls.Add(this.FromUse);
            this.settingGroup.Controls.Add(this.TimeInterval);
            this.settingGroup.Controls.Add(this.selectedTime);
            this.settingGroup.Controls.Add(this.selectedAppointments);
            this.settingGroup.Location = new System.Drawing.Point(12, 4);
            this.settingGroup.Name = "settingGroup";
            this.settingGroup.Size = new System.Drawing.Size(400, 214);
            this.settingGroup.TabIndex = 0;
            this.settingGroup.TabStop = false;
            // 
            // calraRelCalendarLabel
            // 
            this.calraRelCalendarLabel.AutoSize = true;
            this.calraRelCalendarLabel.Location = new System.Drawing.Point(6, 182);
            this.calraRelCalendarLabel.Name = "calraRelCalendarLabel";
            this.calraRelCalendarLabel.Size = new System.Drawing.Size(0, 13);
            this.calraRelCalendarLabel.TabIndex = 19;
            // 
            // TimeToLabel
            // 
            this.TimeToLabel.AutoSize = true;
            this.TimeToLabel.Location = new System.Drawing.Point(6, 149);
            this.TimeToLabel.Name = "TimeToLabel";
            this.TimeToLabel.Size = new System.Drawing.Size(0, 13);
            this.TimeToLabel.TabIndex = 18;
            // 
            // TimeFromLabel
            // 
            this.TimeFromLabel.AutoSize = true;
            this.TimeFromLabel.Location = new System.Drawing.Point(6, 122);
            this.TimeFromLabel.Name = "TimeFromLabel";
            this.TimeFromLabel.Size = new System.Drawing.Size(0, 13);
            this.TimeFromLabel.TabIndex = 17;
            // 
            // TimeIntervalLabel
            // 
            this.TimeIntervalLabel.AutoSize = true;
            this.TimeIntervalLabel.Location = new System.Drawing.Point(6, 93);
            this.TimeIntervalLabel.Name = "TimeIntervalLabel";
            this.TimeIntervalLabel.Size = new System.Drawing.Size(0, 13);
            this.TimeIntervalLabel.TabIndex = 16;
            // 
            // calraRelCalendar
            // 
            this.calraRelCalendar.DisplayMember = "name";
            this.calraRelCalendar.FormattingEnabled = true;
            this.calraRelCalendar.Location = new System.Drawing.Point(119, 179);
            this.calraRelCalendar.Name = "calraRelCalendar";
            this.calraRelCalendar.Size = new System.Drawing.Size(266, 21);
            this.calraRelCalendar.TabIndex = 15;
            this.calraRelCalendar.ValueMember = "value";
            // 
            // dtpEnd
            // 
            this.dtpEnd.Location = new System.Drawing.Point(187, 146);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(198, 20);
            this.dtpEnd.TabIndex = 13;
            // 
            // dtpStart
            // 
            this.dtpStart.Location = new System.Drawing.Point(187, 118);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(198, 20);
            this.dtpStart.TabIndex = 12;
            // 
            // ToUse
            // 
            this.ToUse.AutoSize = true;
            this.ToUse.Location = new System.Drawing.Point(119, 149);
            this.ToUse.Name = "ToUse";
            this.ToUse.Size = new System.Drawing.Size(15, 14);
            this.ToUse.TabIndex = 11;
            this.ToUse.UseVisualStyleBackColor = true;
            // 
            // FromUse
            // 
            this.FromUse.AutoSize = true;
            this.FromUse.Location = new System.Drawing.Point(120, 121);
            this.FromUse.Name = "FromUse";
            this.FromUse.Size = new System.Drawing.Size(15, 14);
            this.FromUse.TabIndex = 10;
            this.FromUse.UseVisualStyleBackColor = true;
            // 
            // TimeInterval
            // 
            this.TimeInterval.DisplayMember = "name";
            this.TimeInterval.FormattingEnabled = true;
            this.TimeInterval.Location = new System.Drawing.Point(120, 90);
            this.TimeInterval.Name = "TimeInterval";
            this.TimeInterval.Size = new System.Drawing.Size(265, 21);
            this.TimeInterval.TabIndex = 7;
            this.TimeInterval.ValueMember = "value";
            this.TimeInterval.SelectedIndexChanged += new System.EventHandler(this.TimeInterval_SelectedIndexChanged);
            // 
            // selectedTime
            // 
            this.selectedTime.Checked = true;
            this.selectedTime.AutoSize = true;
            this.selectedTime.Location = new System.Drawing.Point(120, 49);
            this.selectedTime.Name = "selectedTime";
            this.selectedTime.Size = new System.Drawing.Size(14, 13);
            this.selectedTime.TabIndex = 1;
            this.selectedTime.TabStop = true;
            this.selectedTime.UseVisualStyleBackColor = true;
            this.selectedTime.CheckedChanged += new System.EventHandler(this.selectedTime_CheckedChanged);
            // 
            // selectedAppointments
            // 
            this.selectedAppointments.AutoSize = true;
            this.selectedAppointments.Location = new System.Drawing.Point(120, 24);
            this.selectedAppointments.Name = "selectedAppointments";
            this.selectedAppointments.Size = new System.Drawing.Size(14, 13);
            this.selectedAppointments.TabIndex = 0;
            this.selectedAppointments.UseVisualStyleBackColor = true;
            this.selectedAppointments.CheckedChanged += new System.EventHandler(this.selectedAppointments_CheckedChanged);
            // 
            // btnAppSync
            // 
            this.btnAppSync.Location = new System.Drawing.Point(225, 226);
            this.btnAppSync.Name = "btnAppSync";
            this.btnAppSync.Size = new System.Drawing.Size(106, 23);
            this.btnAppSync.TabIndex = 2;
            this.btnAppSync.UseVisualStyleBackColor = true;
            this.btnAppSync.Click += new System.EventHandler(this.btnAppSync_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(337, 226);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // Resources
            // 
            resources = new ResourceManager("BrariNor.Properties.Resources", Assembly.GetExecutingAssembly());
            this.TimeFromLabel.Text = resources.GetString("DateFrom");
            this.TimeToLabel.Text = resources.GetString("DateTo");
            this.selectedAppointments.Text = resources.GetString("selectedAppointments") + " :";
            this.selectedTime.Text = resources.GetString("selectedTime") + " :";
            this.settingGroup.Text = resources.GetString("Action");
            this.calraRelCalendarLabel.Text = resources.GetString("CalraRelCalendar");
            this.TimeIntervalLabel.Text = resources.GetString("TimeInterval");
            this.btnAppSync.Text = resources.GetString("Synchronize");
            this.btnCancel.Text = resources.GetString("Cancel");
            this.Text = resources.GetString("AppointmentSynchronization");

            // 
            // CalraRelAppointmentSyncFilterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 257);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAppSync);
            this.Controls.Add(this.settingGroup);
            this.Name = "CalraRelAppointmentSyncFilterForm";
            this.Load += new System.EventHandler(this.SyncSetting_Load);
            this.settingGroup.ResumeLayout(false);
            this.settingGroup.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
