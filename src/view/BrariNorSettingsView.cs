/*
 * A settings form that moves sync options between an application's exe configuration and its
 * controls. The constructor fills the fixed choice lists and reads Outlook calendars and
 * categories, then the Load handler copies each stored appSettings value into its control, falling
 * back to a default when a value is empty. save writes every control back to the same keys, saves
 * the configuration and copies the values into an INI file under the user's roaming application
 * data folder. The calendar combo box is bound through calrarelCalendarbindingList to the
 * calendars list, which Load and reload_Click change directly and then refresh.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Office.Interop.Outlook;
using log4net;
using BrariNor.control;
using System.Collections.Generic;
using System.IO;
using BrariNor.model;
using System.Configuration;
using System.Drawing;
using BrariNor.Properties;
using Exception = System.Exception;
using System.Data;

namespace BrariNor.view
{
    public partial class BrariNorSettingsView : CalraRelForm
    {
        /// <summary>
        /// One logger for the class, named after the declaring type; it records the start and any
        /// failure of the calendar and category lookups and of Load.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Sync controller passed in by the caller and used only by btnClean_Click to remove
        /// appointments from the chosen Outlook calendar.
        /// </summary>
        private CalraRelAppointmentSync appSync;

        /// <summary>
        /// Builds the form and its choice lists; each list is bound by its "value" and "name"
        /// members, which match the ValueMember and DisplayMember set on the combo boxes.
        /// </summary>
        public BrariNorSettingsView(CalraRelAppointmentSync appSync)
        {
            this.appSync = appSync;
            // InitializeComponent must run before the list code below, because it creates the
            // resources manager and the combo boxes that this code uses.
            InitializeComponent();

            // A DataTable with "value" and "name" columns works as a data source here because its
            // column names match the combo box's ValueMember and DisplayMember.
            DataTable t = new DataTable();
            t.Columns.Add("value");
            t.Columns.Add("name");
            t.Rows.Add(new string[] { "1", resources.GetString("All") });
            t.Rows.Add(new string[] { "2", resources.GetString("Private") });
            t.Rows.Add(new string[] { "3", resources.GetString("NoPrivate") });

            // Codes "1" to "3" are what save stores under appointmentType; Load selects "1" when
            // nothing is stored.
            appointmentType.DataSource = t;

            // Kalender einlesen
            try
            {
                log.Info("### BrariNorSettingsView init: getting calendars...");
                // Fills the Outlook calendar combo box; a failure is only logged, so the form
                // still opens with that list empty.
                BrariNor.control.CalraRelRegistryHelper.getCalendars(selectedCalender);
            }
            catch (Exception ex)
            {
                log.Error("### ERROR BrariNorSettingsView init: getting calendars ###", ex);
            }

            // Time filter choices; the code strings "1" to "8" are what save stores under
            // timeinterval, and Load falls back to "3", the week entry.
            List<CalraRelItemObject> l = new List<CalraRelItemObject>();
            l.Add(new CalraRelItemObject("1", resources.GetString("FILTER_ALL")));
            l.Add(new CalraRelItemObject("2", resources.GetString("FILTER_TODAY")));
            l.Add(new CalraRelItemObject("3", resources.GetString("FILTER_WEEK")));
            l.Add(new CalraRelItemObject("4",resources.GetString("FILTER_MONTH")));
            l.Add(new CalraRelItemObject("5", resources.GetString("FILTER_YEAR")));
            l.Add(new CalraRelItemObject("6", resources.GetString("TheNext6Weeks")));
            l.Add(new CalraRelItemObject("7", resources.GetString("TheNext30Days")));
            l.Add(new CalraRelItemObject("8", resources.GetString("TheNext90Days")));

            // Wrapping the list in a BindingList lets the combo box look up SelectedValue by the
            // item's value member.
            this.TimeInterval.DataSource = new BindingList<CalraRelItemObject>(l);

            //Sync Interval

            List<CalraRelItemObject> li = new List<CalraRelItemObject>();
            // Automatic sync choices; Load falls back to code "3", the every-four-hours entry,
            // when syncinterval is empty.
            li.Add(new CalraRelItemObject("1", resources.GetString("Every30Minutes")));
            li.Add(new CalraRelItemObject("2", resources.GetString("Hourly")));
            li.Add(new CalraRelItemObject("3", resources.GetString("Every4Hours")));
            li.Add(new CalraRelItemObject("4",resources.GetString("OncePerDay")));
            li.Add(new CalraRelItemObject("5", resources.GetString("None")));

            this.SyncInterval.DataSource = new BindingList<CalraRelItemObject>(li);

            // Kategorien einlesen
            try
            {
                log.Info("### BrariNorSettingsView init: getting categories...");
                // The "-1" entry comes first so there is a "no category" choice; Load selects it
                // when appointmentcategory is empty.
                List<CalraRelItemObject> l2 = new List<CalraRelItemObject>();
                l2.Add(new CalraRelItemObject("-1", "--"));
                // Reads the category names from the running Outlook session through COM interop;
                // each name is used as both value and display text.
                Microsoft.Office.Interop.Outlook.Application outApp = new Microsoft.Office.Interop.Outlook.Application();
                Categories categories = outApp.Session.Categories;
                foreach (Category c in categories)
                {
                    l2.Add(new CalraRelItemObject(c.Name, c.Name));
                }
                // The data source is set only after all categories are read, so any failure leaves
                // the category combo box without a list and is just logged.
                this.appointmentCategory.DataSource = new BindingList<CalraRelItemObject>(l2);
            }
            catch (Exception ex)
            {
                log.Error("### ERROR BrariNorSettingsView init: getting categories ###", ex);
            }
        }

        /// <summary>
        /// Runs on the form's Load event, wired in InitializeComponent, and copies stored settings
        /// into the controls. The whole body sits in one try block, so an exception at any step,
        /// such as a color string that does not parse, ends the method there and later settings
        /// keep their designer defaults.
        /// </summary>
        private void SyncSettingsView_Load(object sender, EventArgs e)
        {
            try
            {
                log.Info("### executing BrariNorSettingsView_Load...");

                // Einstellungen aus der Konfiguration lesen

                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

                // hier nur den aktuellen Kalender eintragen
                string calrarelCalend = config.AppSettings.Settings["timocalendar"].Value;
                // Only the stored calendar is put into the list here, so it can be shown as
                // selected without asking the server; reload_Click fetches the full list.
                if (!string.IsNullOrEmpty(calrarelCalend))
                {
                    this.calendars.Add(new CalraRelItemObject(calrarelCalend, config.AppSettings.Settings["timocalendarName"].Value));
                    // The item was added to the underlying List, which sends no change notice to
                    // the BindingList, so ResetBindings is needed for the combo box to see it.
                    this.calrarelCalendarbindingList.ResetBindings();

                    this.CalraRelCalendar.Refresh();
                    // Selection must come after the refresh, because SelectedValue is matched
                    // against the items that are bound at that moment.
                    this.CalraRelCalendar.SelectedValue = calrarelCalend;
                }
                    


                serverUrl.Text = config.AppSettings.Settings["url"].Value;
                userName.Text = config.AppSettings.Settings["user"].Value;
                try
                {
                    // The password is stored encrypted; if decrypting throws, the field is left
                    // empty instead of ending Load.
                    password.Text = Encrypt.DecryptString(config.AppSettings.Settings["password"].Value, "<encryption-key>");
                }
                catch (Exception)
                {
                    password.Text = "";
                }
                
                companyName.Text = config.AppSettings.Settings["company"].Value;

                string customer = config.AppSettings.Settings["customerType"].Value;
                // "0" checks leasing and "1" checks buying. Checking buying raises
                // radioButton2_CheckedChanged, which replaces the company name read just above
                // with "standalone" and disables the box. Any other value, including an empty one,
                // acts like "0" but also clears the company name.
                switch (customer)
                {
                    case "0":
                        leasing.Checked = true;
                        buying.Checked = false;
                        break;
                    case "1":
                        leasing.Checked = false;
                        buying.Checked = true;
                        break;
                    default:
                        leasing.Checked = true;
                        buying.Checked = false;
                        companyName.Text = "";
                        break;
                }

                // Colors are stored as the signed ARGB integer from ToArgb; for example red is
                // stored as "-65536", and Color.FromArgb(-65536) gives red back. Empty values fall
                // back to red for differences and white for equal items, the same colors
                // colorReset_Click uses.
                string diffColor = config.AppSettings.Settings["diffcolor"].Value;

                if (string.IsNullOrEmpty(diffColor))
                {
                    color4Diff.BackColor = Color.Red;
                }
                else
                {
                    color4Diff.BackColor = Color.FromArgb(Int32.Parse(diffColor));
                }
                    

                string equalColor = config.AppSettings.Settings["equalcolor"].Value;
                if (string.IsNullOrEmpty(equalColor))
                {
                    color4Equal.BackColor = Color.White;
                }
                else
                {
                    color4Equal.BackColor = Color.FromArgb(Int32.Parse(equalColor));
                }


                if (string.IsNullOrEmpty(config.AppSettings.Settings["appointmentType"].Value))
                {
                    this.appointmentType.SelectedValue = "1";
                    
                }
                else
                {
                    this.appointmentType.SelectedValue = config.AppSettings.Settings["appointmentType"].Value;
                }
                this.selectedCalender.SelectedValue = config.AppSettings.Settings["selectedCalender"].Value;

                string resolveconflict = config.AppSettings.Settings["resolveconflict"].Value;
                // An empty value is treated as "4", so conflicts default to asking the user;
                // unknown codes also check rBtnAsk.
                if (string.IsNullOrEmpty(resolveconflict))
                {
                    resolveconflict = "4";  //ask me
                }
                // Codes match those written by save: 1 do nothing, 2 overwrite in the server
                // calendar, 3 overwrite in Outlook, 4 ask.
                switch (resolveconflict)
                {
                    case "1":
                        rBtnNothing.Checked = true;
                        break;
                    case "2":
                        rBtnOverwriteCalrarel.Checked = true;
                        break;
                    case "3":
                        rBtnOverwriteOutlook.Checked = true;
                        break;
                    case "4":
                        rBtnAsk.Checked = true;
                        break;
                    default:
                        rBtnAsk.Checked = true;
                        break;
                }

                string sType = config.AppSettings.Settings["syncType"].Value;
                // Sync type codes are 1 full, 2 Outlook, 3 server calendar; empty or unknown
                // values select full sync.
                if (string.IsNullOrEmpty(sType))
                {
                    sType = "1";  //full sync
                }
                switch (sType)
                {
                    case "1":
                        rBtnSyncFull.Checked = true;
                        break;
                    case "2":
                        rBtnSyncOutlook.Checked = true;
                        break;
                    case "3":
                        rBtnSyncCalraRel.Checked = true;
                        break;
                    default:
                        rBtnSyncFull.Checked = true;
                        break;
                }


                if (string.IsNullOrEmpty(config.AppSettings.Settings["timeinterval"].Value))
                {
                    this.TimeInterval.SelectedValue = "3";
                    
                }
                else
                {
                    this.TimeInterval.SelectedValue = config.AppSettings.Settings["timeinterval"].Value;
                }


                if (string.IsNullOrEmpty(config.AppSettings.Settings["syncinterval"].Value))
                {
                    this.SyncInterval.SelectedValue = "3";
                    
                }
                else
                {
                    this.SyncInterval.SelectedValue = config.AppSettings.Settings["syncinterval"].Value;
                }

                if (string.IsNullOrEmpty(config.AppSettings.Settings["appointmentcategory"].Value))
                {
                    this.appointmentCategory.SelectedValue = "-1";
                }
                else
                {
                    this.appointmentCategory.SelectedValue = config.AppSettings.Settings["appointmentcategory"].Value;
                }
            }
            catch (Exception ex)
            {
                log.Error("### ERROR BrariNorSettingsView_Load ###", ex);
            }
        }

        /// <summary>
        /// Shows the color dialog and shows the picked color in the equal-items field.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                color4Equal.BackColor = colorDialog1.Color;
                color4Equal.Text = colorDialog1.Color.Name;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                color4Equal.BackColor = colorDialog1.Color;
                color4Equal.Text = colorDialog1.Color.Name;
            } 
        }

        private void GetFolders(MAPIFolder folder, ComboBox combox)
        {
            if (folder.Folders.Count > 0)
            {
                foreach (MAPIFolder subFolder in folder.Folders)
                    GetFolders(subFolder,combox);
            }
            combox.Items.Add(folder.FullFolderPath);
        }

        /// <summary>
        /// Save button: writes the settings and then closes the form.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            save();
            Close();
        }

        /// <summary>
        /// Runs whenever buying's checked state changes, in either direction; it puts "standalone"
        /// into the company field and disables it.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            companyName.Text = "standalone";
            companyName.Enabled = false;
        }

        /// <summary>
        /// Runs whenever leasing's checked state changes and enables the company field again.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            companyName.Enabled = true;
        }

        /// <summary>
        /// Cancel button: closes without saving, so edits made on the form are dropped.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Test button: an empty URL only shows a message. Otherwise the form is saved first, so
        /// the stored settings already hold the entered values when BrariNorSession.testConnection
        /// runs.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(serverUrl.Text))
            {
                CalraRelMessageBox.show("The url is empty!");
            }
            else
            {
                save();
                BrariNorSession.testConnection(true);
            }
        }

        /// <summary>
        /// Writes every control back to the exe configuration and then copies the stored values
        /// into the INI file. The keys must already be in appSettings, since each one is reached
        /// through the Settings indexer and assigned a Value.
        /// </summary>
        private void save()
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            CalraRelItemObject c;

            // Einstellungen in die Konfiguration schreiben

            config.AppSettings.Settings["url"].Value = serverUrl.Text;

            // Stored as decimal ARGB integers, for example white is "-1", in the form Load parses
            // with Int32.Parse.
            config.AppSettings.Settings["diffcolor"].Value = Convert.ToString(color4Diff.BackColor.ToArgb());
            config.AppSettings.Settings["equalcolor"].Value = Convert.ToString(color4Equal.BackColor.ToArgb());

            // A null selection is saved as an empty string, which Load turns back into its default
            // choice.
            if (this.appointmentType.SelectedValue != null)
            {
                config.AppSettings.Settings["appointmentType"].Value = this.appointmentType.SelectedValue.ToString();
            }
            else
            {
                config.AppSettings.Settings["appointmentType"].Value = "";
            }


            if (this.selectedCalender.SelectedValue != null)
            {
                config.AppSettings.Settings["selectedCalender"].Value = this.selectedCalender.SelectedValue.ToString();
            }
            else
            {
                config.AppSettings.Settings["selectedCalender"].Value = "";
            }

            // The checks run in a fixed order and the last checked button wins; since the four
            // buttons share one group box, at most one is checked and "4" remains when none is.
            string resolveconflict = "4";
            if (rBtnNothing.Checked)
            {
                resolveconflict = "1";
            }
            if (rBtnOverwriteCalrarel.Checked)
            {
                resolveconflict = "2";
            }
            if (rBtnOverwriteOutlook.Checked)
            {
                resolveconflict = "3";
            }
            if (rBtnAsk.Checked)
            {
                resolveconflict = "4";
            }
            config.AppSettings.Settings["resolveconflict"].Value = resolveconflict;

            // Same rule as above: the checked button's code is saved, and "1" (full sync) is kept
            // if none is checked.
            string synctype = "1";
            if (rBtnSyncFull.Checked)
            {
                synctype = "1";
            }
            if (rBtnSyncOutlook.Checked)
            {
                synctype = "2";
            }
            if (rBtnSyncCalraRel.Checked)
            {
                synctype = "3";
            }
            config.AppSettings.Settings["syncType"].Value = synctype;

            // Leasing saves the typed company name with customer type "0"; buying always saves
            // "standalone" with "1". If neither is checked, both keys keep their previous values.
            if (leasing.Checked)
            {
                config.AppSettings.Settings["company"].Value = companyName.Text;
                config.AppSettings.Settings["customerType"].Value = "0";
            }
            if (buying.Checked)
            {
                config.AppSettings.Settings["company"].Value = "standalone";
                config.AppSettings.Settings["customerType"].Value = "1";
            }

        

            config.AppSettings.Settings["user"].Value = userName.Text;
            // The password is encrypted before storing, matching the decrypt call in Load.
            config.AppSettings.Settings["password"].Value = Encrypt.EncryptString(password.Text, "<encryption-key>");

            if (this.TimeInterval.SelectedValue != null)
            {
                config.AppSettings.Settings["timeinterval"].Value = this.TimeInterval.SelectedValue.ToString();
            }
            else
            {
                config.AppSettings.Settings["timeinterval"].Value = "";
            }

            // The whole item is read rather than SelectedValue so both its value and its display
            // name are saved; Load needs the name to rebuild the single list entry.
            c = (CalraRelItemObject)this.CalraRelCalendar.SelectedItem;
            if (c != null)
            {
                config.AppSettings.Settings["timocalendar"].Value = c.value;
                config.AppSettings.Settings["timocalendarName"].Value = c.name;
            }
            else
            {
                config.AppSettings.Settings["timocalendar"].Value = "";
                config.AppSettings.Settings["timocalendarName"].Value = "";
            }

            if (this.SyncInterval.SelectedValue != null)
            {
                config.AppSettings.Settings["syncinterval"].Value = this.SyncInterval.SelectedValue.ToString();
            }
            else
            {
                config.AppSettings.Settings["syncinterval"].Value = "";
            }

            if (this.appointmentCategory.SelectedValue != null)
            {
                config.AppSettings.Settings["appointmentcategory"].Value = this.appointmentCategory.SelectedValue.ToString();
            }
            else
            {
                config.AppSettings.Settings["appointmentcategory"].Value = "";
            }

            

            // Only changed entries are written; RefreshSection makes later
            // ConfigurationManager.AppSettings reads in this process return the new values instead
            // of cached ones.
            config.Save(ConfigurationSaveMode.Modified);
            System.Configuration.ConfigurationManager.RefreshSection("appSettings");

            // Alle Einstellungen auch in die INI Datei schreiben, da OutlookAddIn Zugriff braucht...
            string extentionIniPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), config.AppSettings.Settings["settingsFile"].Value);
            // The INI path is the roaming application data folder joined with the file name stored
            // under settingsFile.
            IniFile myIni = new IniFile(extentionIniPath);
            // The section is deleted first so it holds only the keys written below; the password
            // is not among them.
            myIni.DeleteSection("settings");
            myIni.Write("url", config.AppSettings.Settings["url"].Value, "settings");
            myIni.Write("user", config.AppSettings.Settings["user"].Value, "settings");
            myIni.Write("diffcolor", config.AppSettings.Settings["diffcolor"].Value, "settings");
            myIni.Write("equalcolor", config.AppSettings.Settings["equalcolor"].Value, "settings");
            myIni.Write("appointmentType", config.AppSettings.Settings["appointmentType"].Value, "settings");
            myIni.Write("selectedCalender", config.AppSettings.Settings["selectedCalender"].Value, "settings");
            myIni.Write("resolveconflict", config.AppSettings.Settings["resolveconflict"].Value, "settings");
            myIni.Write("syncType", config.AppSettings.Settings["syncType"].Value, "settings");
            myIni.Write("company", config.AppSettings.Settings["company"].Value, "settings");
            myIni.Write("customerType", config.AppSettings.Settings["customerType"].Value, "settings");
            myIni.Write("timeinterval", config.AppSettings.Settings["timeinterval"].Value, "settings");
            myIni.Write("appointmentcategory", config.AppSettings.Settings["appointmentcategory"].Value, "settings");
            myIni.Write("timocalendar", config.AppSettings.Settings["timocalendar"].Value, "settings");
            myIni.Write("syncinterval", config.AppSettings.Settings["syncinterval"].Value, "settings");
            myIni.Write("timocalendarName", config.AppSettings.Settings["timocalendarName"].Value, "settings");
        }

        /// <summary>
        /// Change button for equal items: picks a color with colorDialog1 and shows it, with its
        /// name, in the equal-items field.
        /// </summary>
        private void EqualChange_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                color4Equal.BackColor = colorDialog1.Color;
                color4Equal.Text = colorDialog1.Color.Name;
            }
        }

        /// <summary>
        /// Change button for differing items; it shares colorDialog1 with the equal-items button,
        /// so the dialog opens on the color picked last.
        /// </summary>
        private void UnequalChange_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                color4Diff.BackColor = colorDialog1.Color;
                color4Diff.Text = colorDialog1.Color.Name;
            }
        }

        /// <summary>
        /// Resets both colors to the same defaults Load uses for empty values; they are stored only
        /// when save runs.
        /// </summary>
        private void colorReset_Click(object sender, EventArgs e)
        {
            color4Equal.BackColor = Color.White;
            color4Diff.BackColor = Color.Red;
        }

        /// <summary>
        /// Replaces the calendar list with the data from BrariNorSession. ResetBindings is needed
        /// because the List is changed directly and the BindingList gets no notice.
        /// </summary>
        private void reload_Click(object sender, EventArgs e)
        {
            this.calendars.Clear();
            this.calendars.AddRange(BrariNorSession.getCalraRelCalendarData());
            this.calrarelCalendarbindingList.ResetBindings();
            this.CalraRelCalendar.Refresh();
        }

        /// <summary>
        /// Clean button: does nothing when no Outlook calendar is selected. Otherwise it asks for
        /// confirmation and, only on Yes, has appSync remove appointments from that calendar and
        /// then reports completion.
        /// </summary>
        private void btnClean_Click(object sender, EventArgs e)
        {
            string outlookCalendarId = this.selectedCalender.SelectedValue?.ToString();
            if (outlookCalendarId!=null)
            {
                var answer = MessageBox.Show(resources.GetString("CleanConfirmationDescription"), resources.GetString("CleanConfirmationTitle"), MessageBoxButtons.YesNo,MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (answer == DialogResult.Yes)
                {
                    this.appSync.cleanUpAppointments(outlookCalendarId);
                    CalraRelMessageBox.show(resources.GetString("Done"));
                }
            }
        }
    }
}
