/*
 * Exchanges Outlook calendar appointments with CalraRel in two XML round trips through
 * BrariNorSession.sendXML. A CalraRelCalendarFilter, built by executeSync or passed in by a
 * caller, drives sendData. getDataXML serializes the matching appointments and sends them. The
 * response's delete, add, change and conflicts sections are then applied to Outlook, with
 * conflicts offered to the user in a modal form. A final status document reports what was added,
 * changed or kept. getDataXML stores the target calendar in the shared olFolder field, and
 * addTermin later writes into it, so getDataXML must run first in each exchange. autoSync runs
 * executeSync on timers, and createIniFile merges an ini file into app.config.
 */
using Microsoft.Office.Interop.Outlook;
using BrariNor.model;
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Resources;
using System.Globalization;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BrariNor.view;
using BrariNor.control;
using BrariNor.Properties;
using System.Threading.Tasks;
using System.Threading;
using System.Configuration;
using Exception = System.Exception;

namespace BrariNor.control
{

    /// <summary>
    /// Holds one Outlook session (application, MAPI namespace and current calendar folder) and
    /// reuses it for every sync run. Because olFolder is shared instance state, two overlapping
    /// sendData calls on the same instance write to whichever folder the later getDataXML selected.
    /// </summary>
    public class CalraRelAppointmentSync
    {

        /// <summary>
        /// Outlook application passed in by the caller. It provides the MAPI namespace and, in
        /// only-selected mode, the active explorer's selection.
        /// </summary>
        Microsoft.Office.Interop.Outlook.Application olApplication;
        System.Resources.ResourceManager resources;
        /// <summary>
        /// MAPI namespace used both for resolving calendar folders and for looking up single items
        /// by EntryID in getOutlookAppointment.
        /// </summary>
        Microsoft.Office.Interop.Outlook.NameSpace olNameSpace;
        /// <summary>
        /// Starts as null and is set only by getDataXML through CalraRelRegistryHelper.getCalendar.
        /// addTermin adds new items to this folder, so a call path that reaches addTermin without a
        /// prior getDataXML on this instance would hit a null folder.
        /// </summary>
        Microsoft.Office.Interop.Outlook.MAPIFolder olFolder;
        /// <summary>
        /// Read once at construction and used only by autoSync for syncinterval. executeSync and
        /// createIniFile open their own fresh Configuration objects on every call.
        /// </summary>
        System.Configuration.Configuration config;

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Needs a live Outlook application object. The resource manager is used only to look up
        /// the "Error" caption for message boxes shown after failed item operations.
        /// </summary>
        public CalraRelAppointmentSync(Microsoft.Office.Interop.Outlook.Application application)
        {
            olApplication = application;
            this.resources = new ResourceManager("BrariNor.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
            olNameSpace = olApplication.GetNamespace("MAPI");
            olFolder = null;
            config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

        }

        /// <summary>
        /// Entry point for the periodic timer in autoSync. It runs a full sync with the normal
        /// server responses hidden and error responses also hidden, so repeated background runs
        /// stay silent.
        /// </summary>
        public void syncMethod()
        {
            executeSync(false);
        }

        /// <summary>
        /// Entry point for the one-shot delayed run in autoSync. Normal responses stay hidden, but
        /// server error responses and per-item error boxes are shown.
        /// </summary>
        public void syncMethodOnce()
        {
            executeSync(true);
        }


        /// <summary>
        /// Builds the filter purely from app.config (timeinterval and timocalendar) plus the
        /// current clock, then delegates to sendData with showMessages false. Filter fields not
        /// assigned here keep whatever values the filter object starts with. The showErrorMessages
        /// flag is passed through unchanged.
        /// </summary>
        private void executeSync(bool showErrorMessages)
        {

            // Get some values
            Configuration currentConfig = System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            CalraRelCalendarFilter filter = new BrariNor.model.CalraRelCalendarFilter();
            // If either key is absent from appSettings the indexer yields null, and reading Value
            // then throws before any Outlook access happens.
            filter.mTimeInterval = currentConfig.AppSettings.Settings["timeinterval"].Value;
            filter.mCalraRelKalenderId = currentConfig.AppSettings.Settings["timocalendar"].Value;
            filter.mUseStart = true;
            filter.mUseEnde = true;

            // offsetDateTime is today at midnight. The relative intervals below count forward from
            // it, so the time of day of the call does not shift their end dates.
            DateTime now = DateTime.Now;
            DateTime offsetDateTime = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);

            switch (filter.mTimeInterval)
            {
                case "2":    // selected day
                    // Both bounds keep the current time of day here. getDataXML truncates the
                    // start to midnight and moves the end to the following midnight, so the
                    // effective window is the whole of today.
                    filter.mStart = now;
                    filter.mEnde = now;
                    break;
                case "3":    // selected week
                    // DayOfWeek.ToString("d") yields the numeric enum value, with Sunday 0 through
                    // Saturday 6. Sunday is mapped to 7 so the week runs Monday to Sunday. On a
                    // Wednesday (3) the start is today minus 2 days, which is Monday. On a Sunday
                    // (0 becomes 7) the start is today minus 6 days, which is the preceding
                    // Monday. The end is always the start plus 6 days, which is a Sunday.
                    int currentDayOfWeek = Convert.ToInt32(now.DayOfWeek.ToString("d"));
                    filter.mStart = offsetDateTime.AddDays(1 - (currentDayOfWeek == 0 ? 7 : currentDayOfWeek));
                    filter.mEnde = filter.mStart.AddDays(6);
                    break;
                case "4":    // selected month
                    // The end is the last calendar day of the month at midnight. For example, a
                    // 29-day February gives day 29, and getDataXML later extends it to the
                    // following midnight.
                    filter.mStart = new DateTime(now.Year, now.Month, 1, 0, 0, 0);
                    filter.mEnde = new DateTime(now.Year, now.Month, DateTime.DaysInMonth(now.Year, now.Month), 0, 0, 0);
                    break;
                case "5":    // selected year
                    filter.mStart = new DateTime(now.Year, 1, 1, 0, 0, 0);
                    filter.mEnde = new DateTime(now.Year, 12, 31, 0, 0, 0);
                    break;
                case "6":    // next 6 weeks
                    // Six weeks is 42 days from today's midnight. getDataXML adds one more day to
                    // the end bound, so appointments ending on day 42 are still included.
                    filter.mStart = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
                    filter.mEnde = offsetDateTime.AddDays(6 * 7);
                    break;
                case "7":    // next 30 days
                    filter.mStart = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
                    filter.mEnde = offsetDateTime.AddDays(30);
                    break;
                case "8":    // next 90 days
                    filter.mStart = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
                    filter.mEnde = offsetDateTime.AddDays(90);
                    break;
                default:     // for all or wrong input
                    // Any value not listed, including an empty one, turns both date limits off, so
                    // getDataXML takes every item in the calendar. The start and end still receive
                    // the current month, but getSettingsXML sends them as empty strings because
                    // both flags are false.
                    filter.mUseStart = false;
                    filter.mUseEnde = false;
                    filter.mStart = new DateTime(now.Year, now.Month, 1, 0, 0, 0);
                    filter.mEnde = new DateTime(now.Year, now.Month, DateTime.DaysInMonth(now.Year, now.Month), 0, 0, 0);
                    break;
            }
            // This fixed value replaces whatever resolveconflict createIniFile stored in
            // app.config, and only on this background path. Callers that build their own filter
            // supply their own value.
            filter.resolveconflict = "1"; // Outlook overwrites on conflicts.

            // The second argument false hides the server's normal response messages for every
            // automated run. Only the error flag varies between the two callers.
            sendData(filter, false, showErrorMessages);


        }
        

        /// <summary>
        /// Merges the user's ini file into app.config for fifteen keys, all in the "settings"
        /// section. A key that already exists in the ini wins and overwrites the app.config value.
        /// A key that is missing is first written into the ini with the app.config value and then
        /// read back, so after this call both sources hold the same text for every key. The ini
        /// path is the user's ApplicationData folder combined with the settingsFile value.
        /// </summary>
        public void createIniFile()
        {
            // Create ini-file with settings
            Configuration currentConfig = System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            string myAppDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            // Path.Combine returns the second part unchanged when settingsFile holds an absolute
            // path, so the ini can also live outside ApplicationData.
            string filepath = Path.Combine(myAppDataPath, currentConfig.AppSettings.Settings["settingsFile"].Value);
            IniFile ini = new IniFile(filepath);


            // Settings in ini-file are preferred over app.config
            // app.config will be overwritten with values from ini-file

            if (ini.KeyExists("url", "settings"))
            {
                currentConfig.AppSettings.Settings["url"].Value = ini.Read("url", "settings");
            }
            else
            {
                // write with current value
                ini.Write("url", currentConfig.AppSettings.Settings["url"].Value, "settings");
                // use value from file
                currentConfig.AppSettings.Settings["url"].Value = ini.Read("url", "settings");
            }
            if (ini.KeyExists("user", "settings"))
            {
                currentConfig.AppSettings.Settings["user"].Value = ini.Read("user", "settings");
            }
            else
            {
                ini.Write("user", currentConfig.AppSettings.Settings["user"].Value, "settings");
                currentConfig.AppSettings.Settings["user"].Value = ini.Read("user", "settings");
            }
            if (ini.KeyExists("diffcolor", "settings"))
            {
                currentConfig.AppSettings.Settings["diffcolor"].Value = ini.Read("diffcolor", "settings");
            }
            else
            {
                ini.Write("diffcolor", currentConfig.AppSettings.Settings["diffcolor"].Value, "settings");
                currentConfig.AppSettings.Settings["diffcolor"].Value = ini.Read("diffcolor", "settings");
            }
            if (ini.KeyExists("equalcolor", "settings"))
            {
                currentConfig.AppSettings.Settings["equalcolor"].Value = ini.Read("equalcolor", "settings");
            }
            else
            {
                ini.Write("equalcolor", currentConfig.AppSettings.Settings["equalcolor"].Value, "settings");
                currentConfig.AppSettings.Settings["equalcolor"].Value = ini.Read("equalcolor", "settings");
            }
            if (ini.KeyExists("appointmentType", "settings"))
            {
                currentConfig.AppSettings.Settings["appointmentType"].Value = ini.Read("appointmentType", "settings");
            }
            else
            {
                ini.Write("appointmentType", currentConfig.AppSettings.Settings["appointmentType"].Value, "settings");
                currentConfig.AppSettings.Settings["appointmentType"].Value = ini.Read("appointmentType", "settings");
            }
            if (ini.KeyExists("selectedCalender", "settings"))
            {
                currentConfig.AppSettings.Settings["selectedCalender"].Value = ini.Read("selectedCalender", "settings");
            }
            else
            {
                ini.Write("selectedCalender", currentConfig.AppSettings.Settings["selectedCalender"].Value, "settings");
                currentConfig.AppSettings.Settings["selectedCalender"].Value = ini.Read("selectedCalender", "settings");
            }
            if (ini.KeyExists("resolveconflict", "settings"))
            {
                currentConfig.AppSettings.Settings["resolveconflict"].Value = ini.Read("resolveconflict", "settings");
            }
            else
            {
                ini.Write("resolveconflict", currentConfig.AppSettings.Settings["resolveconflict"].Value, "settings");
                currentConfig.AppSettings.Settings["resolveconflict"].Value = ini.Read("resolveconflict", "settings");
            }
            if (ini.KeyExists("syncType", "settings"))
            {
                currentConfig.AppSettings.Settings["syncType"].Value = ini.Read("syncType", "settings");
            }
            else
            {
                ini.Write("syncType", currentConfig.AppSettings.Settings["syncType"].Value, "settings");
                currentConfig.AppSettings.Settings["syncType"].Value = ini.Read("syncType", "settings");
            }
            if (ini.KeyExists("company", "settings"))
            {
                currentConfig.AppSettings.Settings["company"].Value = ini.Read("company", "settings");
            }
            else
            {
                ini.Write("company", currentConfig.AppSettings.Settings["company"].Value, "settings");
                currentConfig.AppSettings.Settings["company"].Value = ini.Read("company", "settings");
            }
            if (ini.KeyExists("customerType", "settings"))
            {
                currentConfig.AppSettings.Settings["customerType"].Value = ini.Read("customerType", "settings");
            }
            else
            {
                ini.Write("customerType", currentConfig.AppSettings.Settings["customerType"].Value, "settings");
                currentConfig.AppSettings.Settings["customerType"].Value = ini.Read("customerType", "settings");
            }
            // timeinterval, timocalendar and syncinterval merged here are the values executeSync
            // and autoSync read later. executeSync reopens the configuration on each call, so it
            // picks them up after the Save below.
            if (ini.KeyExists("timeinterval", "settings"))
            {
                currentConfig.AppSettings.Settings["timeinterval"].Value = ini.Read("timeinterval", "settings");
            }
            else
            {
                ini.Write("timeinterval", currentConfig.AppSettings.Settings["timeinterval"].Value, "settings");
                currentConfig.AppSettings.Settings["timeinterval"].Value = ini.Read("timeinterval", "settings");
            }            
            if (ini.KeyExists("appointmentcategory", "settings"))
            {
                currentConfig.AppSettings.Settings["appointmentcategory"].Value = ini.Read("appointmentcategory", "settings");
            }
            else
            {
                ini.Write("appointmentcategory", currentConfig.AppSettings.Settings["appointmentcategory"].Value, "settings");
                currentConfig.AppSettings.Settings["appointmentcategory"].Value = ini.Read("appointmentcategory", "settings");
            }
            if (ini.KeyExists("timocalendar", "settings"))
            {
                currentConfig.AppSettings.Settings["timocalendar"].Value = ini.Read("timocalendar", "settings");
            }
            else
            {
                ini.Write("timocalendar", currentConfig.AppSettings.Settings["timocalendar"].Value, "settings");
                currentConfig.AppSettings.Settings["timocalendar"].Value = ini.Read("timocalendar", "settings");
            }            
            if (ini.KeyExists("syncinterval", "settings"))
            {
                currentConfig.AppSettings.Settings["syncinterval"].Value = ini.Read("syncinterval", "settings");
            }
            else
            {
                ini.Write("syncinterval", currentConfig.AppSettings.Settings["syncinterval"].Value, "settings");
                currentConfig.AppSettings.Settings["syncinterval"].Value = ini.Read("syncinterval", "settings");
            }
            if (ini.KeyExists("timocalendarName", "settings"))
            {
                currentConfig.AppSettings.Settings["timocalendarName"].Value = ini.Read("timocalendarName", "settings");
            }
            else
            {
                ini.Write("timocalendarName", currentConfig.AppSettings.Settings["timocalendarName"].Value, "settings");
                currentConfig.AppSettings.Settings["timocalendarName"].Value = ini.Read("timocalendarName", "settings");
            }
            // One Save persists all fifteen assignments to the executable's config file. Without
            // it the merged values would live only in this Configuration object and be lost when
            // the method returns.
            currentConfig.Save();
        }


        //
        // Periodically synchronize - so called ThreadSync
        //
        public void autoSync()
        {
            // The token source is local to this call and is not cancelled anywhere in it, so the
            // periodic loop keeps running for the lifetime of the process.
            var tokenSource = new CancellationTokenSource();

            // Parse interval for auto sync from configuration
            // If not: -1 turn off

            int autosync = -1;
            // An empty value keeps autosync at -1, which disables the timers. A non-numeric value
            // makes Convert.ToInt32 throw a FormatException out of autoSync before any task
            // starts.
            if (!string.IsNullOrEmpty(config.AppSettings.Settings["syncinterval"].Value))
            {
                autosync = Convert.ToInt32(config.AppSettings.Settings["syncinterval"].Value);
            }

            // The one-minute default applies to every parsed value outside 1 to 5. For example, 0
            // or 7 matches no case, passes the check below, and schedules a sync every minute.
            TimeSpan ts = TimeSpan.FromMinutes(1);
            // Mapping of the stored setting: 1 gives 30 minutes, 2 gives 60 minutes, 3 gives 4
            // hours, and 4 gives 24 hours. 5 keeps the default but is excluded from starting
            // below.
            switch (autosync)
            {
                case 1:
                    ts = TimeSpan.FromMinutes(30);
                    break;
                case 2:
                    ts = TimeSpan.FromMinutes(60);
                    break;
                case 3:
                    ts = TimeSpan.FromMinutes(4 * 60);
                    break;
                case 4:
                    ts = TimeSpan.FromMinutes(24 * 60);
                    break;
                case 5:
                    break;
            }

            // Only -1 (empty setting) and 5 start no tasks. Every other integer starts both the
            // periodic loop and the delayed one-shot run.
            if (autosync != -1 && autosync != 5)
            {
                // The interval is logged as whole hours and leftover minutes. For example, 30
                // minutes prints "0:30", 4 hours prints "4:0", and 24 hours prints "24:0".
                log.Info("Start Thread for AutoSync - Thread will run every " + (int)ts.TotalHours + ":" + ts.Minutes + " (HH:mm).");
                // Neither task is awaited, so autoSync returns at once. The periodic task first
                // fires one full interval from now. The one-shot task fires after two minutes and
                // shows error messages. With a 30-minute interval, the first two syncs therefore
                // happen at minute 2 and minute 30.
                var firstTask = RunPeriodically(syncMethod, ts, tokenSource.Token);
                var secondTask = ExecuteOnlyOnce(syncMethodOnce, TimeSpan.FromMinutes(2));
            }
            else
            {
                log.Info("Settings allow no Thread for AutoSync - No Thread started");
            }
        }

        /// <summary>
        /// Waits before each run, so there is no run at start. The loop only ends if the token is
        /// cancelled, which surfaces as a TaskCanceledException from Task.Delay. Because the await
        /// has no ConfigureAwait(false), each run resumes on the caller's synchronization context
        /// when one exists, such as a Windows Forms UI thread. Otherwise it runs on a thread-pool
        /// thread.
        /// </summary>
        private async Task RunPeriodically(Action action, TimeSpan interval, CancellationToken token)
        {
            while (true)
            {
                await Task.Delay(interval, token);
                try
                {
                    // Each run's exceptions are caught and logged as errors. A failed sync
                    // therefore does not end the loop, and the next run still happens one interval
                    // later.
                    action.Invoke();
                }
                catch (Exception e)
                {
                    log.Error("AutoSync Exception", e);
                }
            }
        }

        /// <summary>
        /// Runs the action once after the delay. There is no try/catch here, so an exception from
        /// the action ends up stored in the returned task rather than in the log.
        /// </summary>
        private async Task ExecuteOnlyOnce(Action action, TimeSpan interval)
        {
            await Task.Delay(interval);
            action.Invoke();
        }


        ////// Main function
        ///  First parameter is filter
        ///  Second para ist to decide whether responses ere shown or not
        ///  Third parameter is to unhide error outputs
        //////
        public bool sendData(CalraRelCalendarFilter filter)
        {
            // Interactive variant: both the server's normal responses and error boxes are shown to
            // the user.
            return sendData(filter, true, true);
        }


        /// <summary>
        /// Returns false when at least one delete, add, change or conflict operation threw. It
        /// returns true when nothing was sent (getDataXML gave null) or when the server answered
        /// with an error response. The response sections are applied in fixed order: delete, add,
        /// change, then conflicts. The status document is sent in a second sendXML call whose
        /// response is shown only on full success.
        /// </summary>
        public bool sendData(CalraRelCalendarFilter filter, bool showMessages, bool showErrorMessages)
        {


            bool result = true;
            log.Info("Start sendData");
            log.Info("Current client version: " + filter.assemblyVersion);

            XmlDocument xmlResponse = null;

            // XML send to CalraRel
            XmlDocument xmlForSend = getDataXML(filter);
            // getDataXML returns null only in only-selected mode when no selected appointment
            // could be serialized. In that case no request is made and the method reports success.
            if (xmlForSend != null)
            {
                xmlResponse = BrariNorSession.sendXML(xmlForSend, showMessages);
                // The error check comes before the null check. An error response is shown only
                // when showErrorMessages is set, and result stays true, so callers see success
                // even though nothing was applied.
                if (BrariNorSession.isErrorResponse(xmlResponse))
                {
                    if (showErrorMessages)
                    {
                        BrariNorSession.showMessage(xmlResponse);
                    }
                }
                else if (xmlResponse != null)
                {
                    log.Info("Start XML response from CalraRel");
                    log.Info(xmlResponse.OuterXml);
                    log.Info("End XML response from CalraRel");

                    // delete appointments
                    XmlNode deleteNode = xmlResponse.DocumentElement.SelectSingleNode("delete");
                    // Each child's id attribute is an Outlook EntryID. deleteTermin skips ids that
                    // cannot be resolved and items the filter rejects, so those are not counted as
                    // failures.
                    if (deleteNode != null && deleteNode.ChildNodes.Count > 0)
                    {
                        log.Info("Start Deleting Appointments in Outlook");
                        String errorMsg = "";
                        foreach (XmlNode child in deleteNode.ChildNodes)
                        {
                            try
                            {
                                // A child without an id attribute makes GetNamedItem return null.
                                // Reading Value then throws, which is caught below like any other
                                // delete failure.
                                deleteTermin(child.Attributes.GetNamedItem("id").Value, filter);
                            }
                            catch (Exception e)
                            {
                                log.Info("Delete Termin Exception", e);
                                log.Info("Appointment that creates Exception: " + child.OuterXml);

                                // Only the most recent failure message is kept. If three deletions
                                // fail, one box shows the third message, while the log holds all
                                // three with their XML.
                                errorMsg = e.Message;
                                result = false;
                            }
                        }
                        if (showErrorMessages && errorMsg.Length > 0)
                        {
                            CalraRelMessageBox.show(errorMsg, resources.GetString("Error"));
                        }
                        log.Info("End Deleting Appointments in Outlook");
                    }



                    // create new xml
                    XmlDocument xmlDoc = new XmlDocument();
                    // The status document always starts with login and filterData. The added,
                    // changed and conflicts containers are filled across several phases and
                    // attached only at the end, in that order, and only if non-empty.
                    XmlElement root = xmlDoc.CreateElement("status");
                    root.AppendChild(BrariNorSession.getLoginXML(xmlDoc));
                    root.AppendChild(getSettingsXML(xmlDoc, filter));

                    // Added Termine
                    XmlNode added = xmlDoc.CreateNode(XmlNodeType.Element, "added", "");
                    // Add new appointments
                    XmlNode addNode = xmlResponse.DocumentElement.SelectSingleNode("add");
                    // Each add child becomes a new Outlook item. addTermin returns a node pairing
                    // the input timoid and type with the new EntryID, which is how CalraRel learns
                    // the Outlook id.
                    if (addNode != null && addNode.ChildNodes.Count > 0)
                    {
                        log.Info("Start Adding new Appointments in Outlook");
                        String errorMsg = "";
                        foreach (XmlNode child in addNode.ChildNodes)
                        {
                            try
                            {
                                // If addTermin throws partway, the Outlook item may already exist,
                                // but no entry is added to the status document for it.
                                added.AppendChild(addTermin(child, xmlDoc, filter));
                            }
                            catch (Exception e)
                            {
                                log.Info("Add Termin Exception", e);
                                log.Info("Appointment that creates Exception: " + child.OuterXml);
                                errorMsg = e.Message;
                                result = false;
                            }
                        }
                        if (showErrorMessages && errorMsg.Length > 0)
                        {
                            CalraRelMessageBox.show(errorMsg, resources.GetString("Error"));
                        }
                        log.Info("End Adding new Appointments in Outlook");
                    }

                    //changed Termine
                    XmlNode changeNode = xmlResponse.DocumentElement.SelectSingleNode("change");
                    // changed also receives entries from conflict resolution below. Create it
                    // before the conflicts phase runs, not just before the change loop.
                    XmlNode changed = xmlDoc.CreateNode(XmlNodeType.Element, "changed", "");
                    if (changeNode != null && changeNode.ChildNodes.Count > 0)
                    {
                        log.Info("Start Changing Appointments in Outlook");
                        String errorMsg = "";
                        foreach (XmlNode child in changeNode.ChildNodes)
                        {
                            try
                            {
                                // Passing null as the item makes changeTermin look the appointment
                                // up by the child's id attribute.
                                changed.AppendChild(changeTermin(child, xmlDoc, null, filter));
                            }
                            catch (Exception e)
                            {
                                log.Info("Change Termin Exception", e);
                                log.Info("Appointment that creates Exception: " + child.OuterXml);
                                errorMsg = e.Message;
                                result = false;
                            }
                        }
                        if (showErrorMessages && errorMsg.Length > 0)
                        {
                            CalraRelMessageBox.show(errorMsg, resources.GetString("Error"));
                        }
                        log.Info("End Changing Appointments in Outlook");
                    }

                    // Conflicts
                    XmlNode conflictsNode = xmlResponse.DocumentElement.SelectSingleNode("conflicts");
                    // conflicts collects only items where the user kept the Outlook version.
                    // Server-side choices are applied directly and reported through added or
                    // changed.
                    XmlNode conflicts = xmlDoc.CreateNode(XmlNodeType.Element, "conflicts", "");
                    List<CalraRelConflict> data = new List<CalraRelConflict>();
                    if (conflictsNode != null && conflictsNode.ChildNodes.Count > 0)
                    {
                        // A single try covers the whole conflicts phase. An exception while
                        // reading a conflict or inside the dialog skips all remaining conflicts
                        // and sets result to false. Failures inside the per-choice try blocks only
                        // mark result false and continue.
                        try
                        {
                            foreach (XmlNode child in conflictsNode.ChildNodes)
                            {
                                Microsoft.Office.Interop.Outlook.AppointmentItem objectOnOutlook = null;
                                // A conflict carries a calrarel node and optionally an outlook
                                // node. Without the outlook node, or when its id no longer
                                // resolves, objectOnOutlook stays null and the conflict has only a
                                // server side.
                                XmlNode termintimo = child.SelectSingleNode("calrarel");
                                XmlNode terminoutlook = child.SelectSingleNode("outlook");
                                if (terminoutlook != null)
                                {
                                    String outlookId = terminoutlook.Attributes.GetNamedItem("id").Value;
                                    objectOnOutlook = getOutlookAppointment(outlookId);
                                }
                                // Only conflicts accepted by filter.match are collected, so
                                // anything outside the current filter never reaches the dialog.
                                if (filter.match(objectOnOutlook))
                                {
                                    CalraRelConflict conflictData = new CalraRelConflict(objectOnOutlook, termintimo);
                                    data.Add(conflictData);
                                }

                            }
                            // The dialog is modal. It also appears during automated runs because
                            // executeSync reaches this code, and the run waits until the user
                            // closes it.
                            if (data.Count > 0)
                            {
                                using CalraRelConflictForm form = new CalraRelConflictForm(data);
                                DialogResult dialogResult = form.ShowDialog();
                                // Any result other than OK discards every conflict choice.
                                // Deletes, adds and changes applied earlier in this call are still
                                // reported in the status document.
                                if (dialogResult == DialogResult.OK)
                                {
                                    IList<CalraRelConflict> conflictResults = form.getResults();
                                    foreach (CalraRelConflict conflictResult in conflictResults)
                                    {
                                        // Choices where both flags are true, and choices where
                                        // both are false, fall through without any action. Only a
                                        // one-sided choice does something: takeOL alone reports
                                        // the Outlook version, and takeCalraRel alone applies the
                                        // server version.
                                        if (!conflictResult.takeOL || !conflictResult.takeCalraRel)
                                        {
                                            if (conflictResult.takeOL)
                                            {
                                                // The conflict element lists the serialized Outlook
                                                // appointment first and a calrarel element holding
                                                // only its outlookid second. If serialization fails,
                                                // only the calrarel element is sent.
                                                XmlNode childConflict = xmlDoc.CreateNode(XmlNodeType.Element, "conflict", "");
                                                if (conflictResult.olItem != null)
                                                {
                                                    XmlNode xmlOutlook = TerminToXml(conflictResult.olItem, xmlDoc, true);
                                                    if (xmlOutlook != null)
                                                    {
                                                        childConflict.AppendChild(xmlOutlook);
                                                    }
                                                    //  create xmlCalrarel with one node, just to get correct order of elements
                                                    XmlNode childCalrarel = xmlDoc.CreateNode(XmlNodeType.Element, "calrarel", "");
                                                    XmlAttribute attTermin = xmlDoc.CreateAttribute("", "outlookid", "");
                                                    attTermin.Value = conflictResult.olItem.EntryID;
                                                    childCalrarel.Attributes.Append(attTermin);
                                                    childConflict.AppendChild(childCalrarel);
                                                    conflicts.AppendChild(childConflict);
                                                }
                                            }
                                            else if (conflictResult.takeCalraRel)
                                            {
                                                // Three server-wins cases. With both sides present,
                                                // the Outlook item is updated in place. With only
                                                // the server item, a new Outlook item is created.
                                                // With only the Outlook item, that item is deleted
                                                // (subject to filter.match inside
                                                // deleteAppointment).
                                                if (conflictResult.calraRelItem != null && conflictResult.olItem != null)
                                                {
                                                    try
                                                    {
                                                        // The Outlook item from the conflict is passed in,
                                                        // so changeTermin skips its own lookup. changeTermin
                                                        // releases that COM object when it finishes.
                                                        changed.AppendChild(changeTermin(conflictResult.calraRelItem, xmlDoc, conflictResult.olItem, filter));
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        log.Info("Conflict Change Exception", e);
                                                        log.Info("Conflict that creates Exception: " + conflictResult.calraRelItem.OuterXml);
                                                        result = false;
                                                    }
                                                }
                                                else if (conflictResult.calraRelItem != null)
                                                {
                                                    try
                                                    {
                                                        added.AppendChild(addTermin(conflictResult.calraRelItem, xmlDoc, filter));
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        log.Info("Conflict Add Exception", e);
                                                        log.Info("Conflict that creates Exception: " + conflictResult.calraRelItem.OuterXml);
                                                        result = false;
                                                    }
                                                }
                                                else if (conflictResult.olItem != null)
                                                {
                                                    try
                                                    {
                                                        // deleteAppointment releases the COM object after
                                                        // deleting, so olItem must not be used after this
                                                        // call.
                                                        deleteAppointment(conflictResult.olItem, filter);
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        log.Info("Conflict Delete Exception", e);
                                                        log.Info("Conflict that creates Exception: " + conflictResult.olItem.EntryID);
                                                        result = false;
                                                    }
                                                }

                                            }

                                        }

                                    }
                                }
                                // Closing here comes before the using declaration disposes the
                                // form at the end of the enclosing block.
                                form.Close();
                            }
                        }
                        catch (Exception e)
                        {
                            log.Info("SolveConflict Exception", e);
                            log.Info("Appointments that creates Exception: " + conflictsNode.OuterXml);
                            result = false;
                        }
                    }

                    // InnerXml is empty when no child was appended, so an uneventful sync sends a
                    // status element containing only login and filterData.
                    if (!String.IsNullOrEmpty(added.InnerXml))
                    {
                        root.AppendChild(added);
                    }
                    if (!String.IsNullOrEmpty(changed.InnerXml))
                    {
                        root.AppendChild(changed);
                    }
                    if (!String.IsNullOrEmpty(conflicts.InnerXml))
                    {
                        root.AppendChild(conflicts);
                    }
                    xmlDoc.AppendChild(root);

                    // The declaration is inserted before the root after the root is attached, so
                    // it ends up as the document's first node.
                    XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                    xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);

                    // The status document is always sent once the first response was usable. Its
                    // response is shown only when every item operation succeeded and showMessages
                    // is set. The non-short-circuit & gives the same result as && for these two
                    // bools.
                    xmlResponse = BrariNorSession.sendXML(xmlDoc, showMessages);
                    if (result & showMessages)
                    {
                        BrariNorSession.showMessage(xmlResponse);
                    }
                }
            }
            log.Info("End sendData");
            return result;
        }

        /// <summary>
        /// Returns an appointmentData document with login, filterData and data children. data holds
        /// one termin element per serialized appointment. Three modes select the appointments: the
        /// explorer selection, a Start/End restriction on the calendar, or every item in the
        /// calendar. Returns null only in selection mode when nothing was serialized.
        /// </summary>
        public XmlDocument getDataXML(CalraRelCalendarFilter filter)
        {
            log.Info("Start getDataXML");
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("appointmentData");
            root.AppendChild(BrariNorSession.getLoginXML(xmlDoc));
            root.AppendChild(getSettingsXML(xmlDoc, filter));
            XmlNode data = xmlDoc.CreateNode(XmlNodeType.Element, "data", "");

            // The folder is resolved and stored on every call, including selection mode. Any adds
            // triggered by the response therefore go into the calendar named by
            // mOutlookKalenderId, not into the folder the selection came from.
            olFolder = CalraRelRegistryHelper.getCalendar(olNameSpace, filter.mOutlookKalenderId);
            if (filter.mOnlySelected)
            {
                // The selection's Count is logged before the null check. Only the first item's
                // type is checked, using a one-based COM index. The typed foreach then casts every
                // selected item to AppointmentItem.
                Selection selected = olApplication.ActiveExplorer().Selection;
                log.Info("getDataXML - Number of Selected Appointments: " + selected.Count);
                if (selected != null && selected.Count > 0 && selected[1] is AppointmentItem)
                {
                    log.Info("getDataXML - Start converting Selected Appointments to XML");
                    foreach (AppointmentItem appt in selected)
                    {
                        XmlNode xmlTermin = TerminToXml(appt, xmlDoc, true);
                        if (xmlTermin != null)
                        {
                            data.AppendChild(xmlTermin);
                        }
                    }
                    log.Info("getDataXML - End converting Selected Appointments to XML");
                }
                // Returning null tells sendData to skip the exchange entirely and report success.
                if(data.ChildNodes.Count == 0) // no appointments selected or error on get appointmentid
                {
                    return null;
                }

            }
            else if (filter.mUseStart || filter.mUseEnde)
            {
                log.Info("getDataXML - Start converting Appointments in selected time interval to XML");
                // Both bounds are cut to midnight, and the end moves one day forward. For a start
                // at day D 10:15 and an end on day E, the window becomes D 00:00 to E+1 00:00, so
                // appointments ending any time on day E are included.
                DateTime startLimit = new DateTime(filter.mStart.Year, filter.mStart.Month, filter.mStart.Day, 0, 0, 0);
                DateTime endLimit = new DateTime(filter.mEnde.AddDays(1).Year, filter.mEnde.AddDays(1).Month, filter.mEnde.AddDays(1).Day, 0, 0, 0);

                // The "g" format follows the current culture's short date and time pattern. That
                // culture-formatted text is embedded in the Restrict filter string.
                String startFilter = startLimit.ToString("g");
                String endFilter = endLimit.ToString("g");
                String sqlFilter = "";
                if (filter.mUseStart)
                {
                    // Start is bounded from below and End from above. An appointment is taken only
                    // if it lies wholly inside the window, and one that crosses either boundary is
                    // left out.
                    sqlFilter += " [Start]>='" + startFilter + "'";
                }
                if (filter.mUseEnde)
                {
                    if (sqlFilter.Length > 0)
                    {
                        sqlFilter += " AND ";
                    }
                    sqlFilter += " [End]<='" + endFilter + "'";
                }
                // When only one flag is set, the filter has a single condition. executeSync always
                // sets both flags together, so this case comes only from other callers.
                Items objItems = olFolder.Items.Restrict(sqlFilter);
                log.Info("getDataXML - Number of Appointments in selected time interval: " + objItems.Count);
                // Items that fail serialization come back as null and are skipped. One unreadable
                // appointment therefore does not stop the batch.
                foreach (AppointmentItem appt in objItems)
                {
                    XmlNode xmlTermin = TerminToXml(appt, xmlDoc, true);
                    if (xmlTermin != null)
                    {
                        data.AppendChild(xmlTermin);
                    }
                }
                log.Info("getDataXML - End converting Appointments in selected time interval to XML");

            }
            else
            {
                log.Info("getDataXML - Start converting All Appointments");
                Items objItems = olFolder.Items;
                log.Info("getDataXML - Number of All Appointments: " + objItems.Count);
                foreach (AppointmentItem appt in objItems)
                {
                    XmlNode xmlTermin = TerminToXml(appt, xmlDoc, true);
                    if (xmlTermin != null)
                    {
                        data.AppendChild(xmlTermin);
                    }
                }
                log.Info("getDataXML - End converting All Appointments");
            }


            // In date and all modes, data is attached even when empty. The server then receives an
            // empty data element instead of the null that selection mode produces.
            root.AppendChild(data);

            log.Info("Start Appointment Data XML");
            // The full payload, including sanitized bodies, is written to the info log on every
            // run.
            log.Info(data.OuterXml);
            log.Info("End Appointment Data XML");

            xmlDoc.AppendChild(root);

            XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);
            log.Info("End getDataXML");
            return xmlDoc;
        }

        /// <summary>
        /// Builds one termin element whose attributes carry the item's fields. Dates use the de-DE
        /// general format "dd.MM.yyyy HH:mm:ss", which the parse calls in addTermin and
        /// changeTermin read back; a 9:05 start, for example, ends in "09:05:00". Enum fields are
        /// sent by their names. Modified occurrences are nested by calling this method again with
        /// withReccurrence false. Any exception returns null, and callers skip that item.
        /// </summary>
        public XmlNode TerminToXml(AppointmentItem objItem, XmlDocument doc, bool withReccurrence)
        {

            //More TaskItem or ContactItem Fields on https://docs.microsoft.com/de-de/office/vba/outlook/how-to/sample-code/creating-and-looping-through-a-custom-outlook-item-class

            XmlNode nodeTermin = doc.CreateNode(XmlNodeType.Element, "termin", "");

            try
            {
                log.Info("Convert TerminToXml with EntryID: " + objItem.EntryID);

                XmlAttribute attTermin = null;

                // The EntryID is the key CalraRel uses later to address this item in delete and
                // change responses and in outlookid attributes.
                attTermin = doc.CreateAttribute("", "id", "");
                attTermin.Value = objItem.EntryID;
                nodeTermin.Attributes.Append(attTermin);

                attTermin = doc.CreateAttribute("", "subject", "");
                attTermin.Value = objItem.Subject;
                nodeTermin.Attributes.Append(attTermin);

                attTermin = doc.CreateAttribute("", "meetingStatus", "");
                attTermin.Value = objItem.MeetingStatus.ToString();
                nodeTermin.Attributes.Append(attTermin);

                attTermin = doc.CreateAttribute("", "start", "");
                attTermin.Value = objItem.Start.ToString(CultureInfo.CreateSpecificCulture("de-DE"));
                nodeTermin.Attributes.Append(attTermin);

                attTermin = doc.CreateAttribute("", "end", "");
                attTermin.Value = objItem.End.ToString(CultureInfo.CreateSpecificCulture("de-DE"));
                nodeTermin.Attributes.Append(attTermin);

                attTermin = doc.CreateAttribute("", "allday", "");
                if (objItem.AllDayEvent)
                {
                    attTermin.Value = "true";
                }
                else
                {
                    attTermin.Value = "false";
                }
                nodeTermin.Attributes.Append(attTermin);

                attTermin = doc.CreateAttribute("", "location", "");
                attTermin.Value = objItem.Location;
                nodeTermin.Attributes.Append(attTermin);

                attTermin = doc.CreateAttribute("", "body", "");
                // Only the body goes through BrariNorSession.SanitizeForXml. Subject and location
                // are set as raw attribute values.
                attTermin.Value = BrariNorSession.SanitizeForXml(objItem.Body);
                nodeTermin.Attributes.Append(attTermin);


                attTermin = doc.CreateAttribute("", "duration", "");
                // Duration is Outlook's length in minutes, written as a plain integer.
                attTermin.Value = objItem.Duration.ToString();
                nodeTermin.Attributes.Append(attTermin);

                attTermin = doc.CreateAttribute("", "recurring", "");
                // recurring is "true" only when the item recurs and the caller asked for
                // recurrence. Nested exception items, built with withReccurrence false, are
                // therefore always sent as non-recurring.
                if (objItem.IsRecurring & withReccurrence)
                {
                    attTermin.Value = "true";
                }
                else
                {
                    attTermin.Value = "false";
                }
                nodeTermin.Attributes.Append(attTermin);

                if (objItem.IsRecurring & withReccurrence)
                {
                    // The pattern element receives every RecurrencePattern property regardless of
                    // type. This includes both patternenddate and occurence, so an element created
                    // here always has both attributes.
                    XmlNode nodePattern = doc.CreateNode(XmlNodeType.Element, "pattern", "");
                    RecurrencePattern recurrencePattern = objItem.GetRecurrencePattern();

                    attTermin = doc.CreateAttribute("", "dayofmonth", "");
                    attTermin.Value = recurrencePattern.DayOfMonth.ToString();
                    nodePattern.Attributes.Append(attTermin);
                    attTermin = doc.CreateAttribute("", "dayofweekmask", "");
                    attTermin.Value = recurrencePattern.DayOfWeekMask.ToString();
                    nodePattern.Attributes.Append(attTermin);
                    attTermin = doc.CreateAttribute("", "monthofyear", "");
                    attTermin.Value = recurrencePattern.MonthOfYear.ToString();
                    nodePattern.Attributes.Append(attTermin);
                    attTermin = doc.CreateAttribute("", "noenddate", "");
                    attTermin.Value = recurrencePattern.NoEndDate.ToString();
                    nodePattern.Attributes.Append(attTermin);
                    attTermin = doc.CreateAttribute("", "patternenddate", "");
                    attTermin.Value = recurrencePattern.PatternEndDate.ToString(CultureInfo.CreateSpecificCulture("de-DE"));
                    nodePattern.Attributes.Append(attTermin);
                    attTermin = doc.CreateAttribute("", "patternstartdate", "");
                    attTermin.Value = recurrencePattern.PatternStartDate.ToString(CultureInfo.CreateSpecificCulture("de-DE"));
                    nodePattern.Attributes.Append(attTermin);
                    attTermin = doc.CreateAttribute("", "reccurrencetype", "");
                    attTermin.Value = recurrencePattern.RecurrenceType.ToString();
                    nodePattern.Attributes.Append(attTermin);
                    attTermin = doc.CreateAttribute("", "interval", "");
                    attTermin.Value = recurrencePattern.Interval.ToString();
                    nodePattern.Attributes.Append(attTermin);
                    attTermin = doc.CreateAttribute("", "instance", "");
                    attTermin.Value = recurrencePattern.Instance.ToString();
                    nodePattern.Attributes.Append(attTermin);
                    attTermin = doc.CreateAttribute("", "occurence", "");

                    attTermin.Value = recurrencePattern.Occurrences.ToString();
                    nodePattern.Attributes.Append(attTermin);

                    // exceptions
                    foreach (Microsoft.Office.Interop.Outlook.Exception exc in recurrencePattern.Exceptions)
                    {
                        // Each occurrence exception gets its own element named "exceptions" inside
                        // pattern. addTermin and changeTermin treat every child of pattern as one
                        // exception.
                        XmlNode nodeException = doc.CreateNode(XmlNodeType.Element, "exceptions", "");
                        attTermin = doc.CreateAttribute("", "deleted", "");
                        attTermin.Value = exc.Deleted.ToString();
                        nodeException.Attributes.Append(attTermin);
                        attTermin = doc.CreateAttribute("", "originaldate", "");
                        attTermin.Value = exc.OriginalDate.ToString(CultureInfo.CreateSpecificCulture("de-DE"));
                        nodeException.Attributes.Append(attTermin);

                        // Deleted occurrences carry only deleted and originaldate. Modified ones
                        // also nest their own termin element describing the changed occurrence.
                        if (!exc.Deleted)
                        {
                            XmlNode childTermin = TerminToXml(exc.AppointmentItem, doc, false);
                            if (childTermin != null)
                            {
                                nodeException.AppendChild(childTermin);
                            }
                        }
                        nodeException.Attributes.Append(attTermin);
                        nodePattern.AppendChild(nodeException);
                    }
                    nodeTermin.AppendChild(nodePattern);
                }

                // A reminder element is present only when ReminderSet is true. addTermin and
                // changeTermin use the element's presence to decide ReminderSet on the way back.
                if (objItem.ReminderSet)
                {
                    XmlNode nodeReminder = doc.CreateNode(XmlNodeType.Element, "reminder", "");

                    attTermin = doc.CreateAttribute("", "minutesbeforestart", "");
                    attTermin.Value = objItem.ReminderMinutesBeforeStart.ToString();
                    nodeReminder.Attributes.Append(attTermin);

                    nodeTermin.AppendChild(nodeReminder);
                }

                attTermin = doc.CreateAttribute("", "lastModificationTime", "");
                attTermin.Value = objItem.LastModificationTime.ToString(CultureInfo.CreateSpecificCulture("de-DE"));
                nodeTermin.Attributes.Append(attTermin);

                attTermin = doc.CreateAttribute("", "sensitivity", "");
                attTermin.Value = objItem.Sensitivity.ToString();
                nodeTermin.Attributes.Append(attTermin);

                attTermin = doc.CreateAttribute("", "importance", "");
                attTermin.Value = objItem.Importance.ToString();
                nodeTermin.Attributes.Append(attTermin);

            }
            catch (Exception e)
            {
                // The log shows the attributes collected before the failure, which identifies the
                // item through its id when the EntryID was readable.
                log.Info("TerminToXml Exception", e);
                log.Info("Appointment that creates Exception: " + nodeTermin.OuterXml);
                return null;
            }

            return nodeTermin;
        }

#pragma warning disable CS0618 // Type or member is obsolete
        /// <summary>
        /// Resolves an EntryID through the namespace, then converts the result to AppointmentItem
        /// dynamically. An unknown id throws inside GetItemFromID. An item of another Outlook type
        /// fails the conversion. Both failures are logged and return null, so callers only need a
        /// null check.
        /// </summary>
        public AppointmentItem getOutlookAppointment(string id)
        {
            try
            {
                AppointmentItem objItem = (dynamic)olNameSpace.GetItemFromID(id);
                return objItem;
            }
            catch (Exception e)
            {
                log.Info("Exception", e);
                log.Info("Id: " + id);
                return null;
            }
        }
#pragma warning restore CS0618 // Type or member is obsolete


        /// <summary>
        /// Deletes every Outlook item whose id BrariNorSession.getAllCalrarelAppointments returns
        /// for the given calendar. Unlike deleteAppointment, no filter is applied. Ids that no
        /// longer resolve are skipped. An exception from the list call or from a Delete stops the
        /// remaining deletions and is only logged.
        /// </summary>
        public void cleanUpAppointments(string mOutlookKalenderId)
        {
            log.Info("Starting cleanUpAppointments: mOutlookKalenderId=" + mOutlookKalenderId);

            try
            {

                List<string> outlookIds = BrariNorSession.getAllCalrarelAppointments(mOutlookKalenderId);
                log.Info("Number of Appointments to be deleted: " + outlookIds.Count);

                foreach (string outlookId in outlookIds)
                {
                    log.Info("Finding appointment id=" + outlookId);
                    AppointmentItem objItem = getOutlookAppointment(outlookId);
                    log.Info("Object found: " + (objItem != null));
                    if (objItem != null)
                    {
                        log.Info("Deleting and releasing from outlook");
                        objItem.Delete();
                        // Releasing the runtime callable wrapper right after Delete frees the
                        // Outlook reference for each item inside the loop, not when the garbage
                        // collector runs.
                        if (Marshal.IsComObject(objItem)) Marshal.ReleaseComObject(objItem);
                    }
                }

                log.Info("End cleanUpAppointments");
            }
            catch (Exception e)
            {
                log.Info("Exception", e);
            }
        }
        /// <summary>
        /// Unresolvable ids become null, and deleteAppointment ignores null, so deleting an
        /// appointment that is already gone is a silent no-op.
        /// </summary>
        private void deleteTermin(string id, CalraRelCalendarFilter filter)
        {
            AppointmentItem objItem = getOutlookAppointment(id);
            deleteAppointment(objItem, filter);
        }

        /// <summary>
        /// The item is deleted only when filter.match accepts it, but its COM reference is released
        /// in both cases. The object must not be used after this call.
        /// </summary>
        private void deleteAppointment(AppointmentItem objItem, CalraRelCalendarFilter filter)
        {
            if (objItem != null)
            {
                if (filter.match(objItem))
                {
                    objItem.Delete();
                }
                if (Marshal.IsComObject(objItem)) Marshal.ReleaseComObject(objItem);
            }

        }

        /// <summary>
        /// Creates a new item in olFolder from a termin element and returns a report with the input
        /// timoid and type and the new EntryID. subject, start, end, location, body, duration,
        /// recurring, timoid and type must be present: a missing one makes Value throw out to
        /// sendData. private, importance, allday and reminder are optional. The item is saved,
        /// released and re-fetched by id, so occurrence deletions act on a freshly loaded copy.
        /// </summary>
        private XmlNode addTermin(XmlNode termin, XmlDocument doc, CalraRelCalendarFilter filter)
        {
            XmlNode terminAdded = doc.CreateNode(XmlNodeType.Element, "termin", "");
            // Items.Add returns an untyped object, hence the dynamic conversion to
            // AppointmentItem.
            AppointmentItem objNewItem = (dynamic)olFolder.Items.Add(OlItemType.olAppointmentItem);

            String recurring = termin.Attributes.GetNamedItem("recurring").Value;

            objNewItem.Subject = termin.Attributes.GetNamedItem("subject").Value;
            objNewItem.Start = DateTime.Parse(termin.Attributes.GetNamedItem("start").Value, CultureInfo.CreateSpecificCulture("de-DE"));
            objNewItem.End = DateTime.Parse(termin.Attributes.GetNamedItem("end").Value, CultureInfo.CreateSpecificCulture("de-DE"));
            bool isPrivate = termin.Attributes.GetNamedItem("private") != null && termin.Attributes.GetNamedItem("private").Value.Equals("true", StringComparison.CurrentCultureIgnoreCase);
            bool isImportance = termin.Attributes.GetNamedItem("importance") != null && termin.Attributes.GetNamedItem("importance").Value.Equals("true", StringComparison.CurrentCultureIgnoreCase);
            // Any category other than null or "-1" is written as given. Otherwise the new item
            // gets an empty category list.
            if (filter.appointmentCategory != null && filter.appointmentCategory != "-1")
            {
                objNewItem.Categories = filter.appointmentCategory;
            }
            else
            {
                objNewItem.Categories = "";
            }
            // Sensitivity and importance are only raised here, never lowered, because a new item
            // already starts at Outlook's defaults.
            if (isPrivate)
            {
                objNewItem.Sensitivity = OlSensitivity.olPrivate;
            }
            if (isImportance)
            {
                objNewItem.Importance = OlImportance.olImportanceHigh;
            }
            // Every created appointment is marked busy, whatever the source says.
            objNewItem.BusyStatus = OlBusyStatus.olBusy;
            objNewItem.Location = termin.Attributes.GetNamedItem("location").Value;
            objNewItem.Body = termin.Attributes.GetNamedItem("body").Value; // Already delivered in unescaped XML Format -> Domparse automatically handles this
            objNewItem.Duration = Convert.ToInt32(termin.Attributes.GetNamedItem("duration").Value);
            // allday matches "true" case-insensitively, and an absent attribute means false.
            objNewItem.AllDayEvent = termin.Attributes.GetNamedItem("allday") != null && termin.Attributes.GetNamedItem("allday").Value.Equals("true", StringComparison.CurrentCultureIgnoreCase);

            XmlNode reminderNode = termin.SelectSingleNode("reminder");
            if (reminderNode != null)
            {
                objNewItem.ReminderSet = true;
                objNewItem.ReminderMinutesBeforeStart = Convert.ToInt32(reminderNode.Attributes.GetNamedItem("minutesbeforestart").Value);
            }
            else
            {
                objNewItem.ReminderSet = false;
            }
            // recurring must be exactly "true", case-sensitive, unlike allday, private and
            // importance, which ignore case. A "True" value therefore creates a single
            // appointment.
            if (recurring.Equals("true"))
            {
                XmlNode patternNode = termin.SelectSingleNode("pattern");
                RecurrencePattern recurrencePattern = objNewItem.GetRecurrencePattern();

                // The pattern element must exist when recurring is "true". Otherwise patternNode
                // is null and the attribute access throws.
                int type = Convert.ToInt32(patternNode.Attributes.GetNamedItem("reccurrencetype").Value);

                // A type number not listed leaves the pattern's type unchanged. The start date and
                // end settings below are still applied.
                switch (type)
                {
                    case 0: //Daily
                        recurrencePattern.RecurrenceType = OlRecurrenceType.olRecursDaily;
                        recurrencePattern.Interval = Convert.ToInt32(patternNode.Attributes.GetNamedItem("interval").Value);
                        break;
                    case 1: //Weekly
                        recurrencePattern.RecurrenceType = OlRecurrenceType.olRecursWeekly;
                        // dayofweekmask text is converted by CalraRelRegistryHelper.toDaysOfWeek.
                        recurrencePattern.DayOfWeekMask = CalraRelRegistryHelper.toDaysOfWeek(patternNode.Attributes.GetNamedItem("dayofweekmask").Value);
                        recurrencePattern.Interval = Convert.ToInt32(patternNode.Attributes.GetNamedItem("interval").Value);
                        break;
                    case 2: // Monthly
                        recurrencePattern.RecurrenceType = OlRecurrenceType.olRecursMonthly;
                        recurrencePattern.Interval = Convert.ToInt32(patternNode.Attributes.GetNamedItem("interval").Value);
                        recurrencePattern.DayOfMonth = Convert.ToInt32(patternNode.Attributes.GetNamedItem("dayofmonth").Value);
                        break;
                    case 3: //MonthNth   
                        recurrencePattern.RecurrenceType = OlRecurrenceType.olRecursMonthNth;
                        recurrencePattern.DayOfWeekMask = CalraRelRegistryHelper.toDaysOfWeek(patternNode.Attributes.GetNamedItem("dayofweekmask").Value);
                        recurrencePattern.Interval = Convert.ToInt32(patternNode.Attributes.GetNamedItem("interval").Value);
                        recurrencePattern.Instance = Convert.ToInt32(patternNode.Attributes.GetNamedItem("instance").Value);
                        break;

                    case 5: //Yearly
                        recurrencePattern.RecurrenceType = OlRecurrenceType.olRecursYearly;
                        recurrencePattern.DayOfMonth = Convert.ToInt32(patternNode.Attributes.GetNamedItem("dayofmonth").Value);
                        recurrencePattern.MonthOfYear = Convert.ToInt32(patternNode.Attributes.GetNamedItem("monthofyear").Value);
                        break;
                    case 6: //YearNth
                        recurrencePattern.RecurrenceType = OlRecurrenceType.olRecursYearNth;
                        recurrencePattern.DayOfWeekMask = CalraRelRegistryHelper.toDaysOfWeek(patternNode.Attributes.GetNamedItem("dayofweekmask").Value);
                        recurrencePattern.MonthOfYear = Convert.ToInt32(patternNode.Attributes.GetNamedItem("monthofyear").Value);
                        recurrencePattern.Instance = Convert.ToInt32(patternNode.Attributes.GetNamedItem("instance").Value);
                        break;
                }
                // The series end follows a precedence: patternenddate wins, then occurence, and
                // only with neither attribute does the series get no end. Elements produced by
                // TerminToXml carry both attributes, so they always take the first branch.
                recurrencePattern.PatternStartDate = DateTime.Parse(patternNode.Attributes.GetNamedItem("patternstartdate").Value, CultureInfo.CreateSpecificCulture("de-DE"));
                if (patternNode.Attributes.GetNamedItem("patternenddate") != null)
                {
                    recurrencePattern.PatternEndDate = DateTime.Parse(patternNode.Attributes.GetNamedItem("patternenddate").Value, CultureInfo.CreateSpecificCulture("de-DE"));
                }
                else if (patternNode.Attributes.GetNamedItem("occurence") != null)
                {
                    recurrencePattern.Occurrences = Convert.ToInt32(patternNode.Attributes.GetNamedItem("occurence").Value);
                }
                else
                {
                    recurrencePattern.NoEndDate = true;
                }


                // The pattern wrapper is released before Save. The settings written through it are
                // already on the item.
                if (Marshal.IsComObject(recurrencePattern)) Marshal.ReleaseComObject(recurrencePattern);
            }
            // Saving assigns the EntryID that is read next. The item is then released and looked
            // up again by that id, so the exception handling below works on a reloaded object.
            objNewItem.Save();
            objNewItem.Close(OlInspectorClose.olSave);
            string outlookId = objNewItem.EntryID;
            if (Marshal.IsComObject(objNewItem)) Marshal.ReleaseComObject(objNewItem);
            objNewItem = getOutlookAppointment(outlookId);

            // The pattern element doubles as the container of exception elements, one per child.
            XmlNode exceptionsNodes = termin.SelectSingleNode("pattern");
            if (objNewItem != null && exceptionsNodes != null)
            {
                foreach (XmlNode exception in exceptionsNodes.ChildNodes)
                {
                    // originaldate is parsed with a fixed "dd.MM.yyyy HH:mm:ss" format, matching
                    // the de-DE text TerminToXml writes. The parse sits outside the try, so a
                    // malformed date throws out of addTermin to sendData, after the item was
                    // already created.
                    DateTime originalDate = DateTime.ParseExact(exception.Attributes.GetNamedItem("originaldate").Value, "dd.MM.yyyy HH:mm:ss", null);
                    try
                    {
                        RecurrencePattern recurrencePattern = objNewItem.GetRecurrencePattern();
                        //There are no Exceptions at this point anymore, always occurrence of
                        AppointmentItem objChildItem = recurrencePattern.GetOccurrence(originalDate);
                        string deleted = exception.Attributes.GetNamedItem("deleted").Value;
                        // Only deletions are applied here, and deleted must be exactly "true".
                        // Exceptions marked as modified leave the occurrence as the pattern
                        // generated it. A failing GetOccurrence, for example with no occurrence at
                        // that time, is only logged.
                        if (deleted.Equals("true"))
                        {
                            //Remove the Exception completely, when set to deleted, since when change, same function will be used.
                            objChildItem.Delete();

                        }

                    }
                    catch (Exception e)
                    {
                        log.Info("Exception", e);
                    }
                }
                //causes Bug, when not saved before -> if changing settings, option is saved, but not is not showing and default changing changes settings to match recurrence dialog
                objNewItem.Save();
                try
                {
                    objNewItem.Close(OlInspectorClose.olSave);
                }
                catch (Exception) { };
                // The id is read again after saving and becomes the outlookid reported to
                // CalraRel.
                outlookId = objNewItem.EntryID;
            }

            // The final save and close run in every case, including non-recurring items and
            // re-fetches that returned null. Close failures are ignored.
            objNewItem.Save();
            try
            {
                objNewItem.Close(OlInspectorClose.olSave);
            }              
            catch (Exception) { };

            if (Marshal.IsComObject(objNewItem)) Marshal.ReleaseComObject(objNewItem);
            // The last lookup only checks that the id resolves before releasing the reference. Its
            // result is not used further.
            objNewItem = getOutlookAppointment(outlookId);
            if (objNewItem != null && Marshal.IsComObject(objNewItem)) Marshal.ReleaseComObject(objNewItem);
            XmlAttribute attribute = null;

            attribute = doc.CreateAttribute("", "timoid", "");
            attribute.Value = termin.Attributes.GetNamedItem("timoid").Value;
            terminAdded.Attributes.Append(attribute);
            
            attribute = doc.CreateAttribute("", "outlookid", "");
            attribute.Value = outlookId;
            terminAdded.Attributes.Append(attribute);

            attribute = doc.CreateAttribute("", "type", "");
            attribute.Value = termin.Attributes.GetNamedItem("type").Value;
            terminAdded.Attributes.Append(attribute);

            return terminAdded;
        }

        /// <summary>
        /// Updates an Outlook appointment from a termin element and returns a report with timoid,
        /// outlookid and type. The item comes from the caller or is looked up by id. When it cannot
        /// be found or filter.match rejects it, nothing in Outlook changes, but the report is still
        /// built with the input id. Any item it gets, including one passed in, is released before
        /// returning.
        /// </summary>
        private XmlNode changeTermin(XmlNode termin, XmlDocument doc, AppointmentItem objItem, CalraRelCalendarFilter filter)
        {
            XmlNode terminChanged = doc.CreateNode(XmlNodeType.Element, "termin", "");
            String id = termin.Attributes.GetNamedItem("id").Value;
            if (objItem == null)
            {
                // A lookup failure leaves objItem null, which skips every update but still
                // produces the report below.
                objItem = getOutlookAppointment(id);
            }
            if (objItem != null && filter.match(objItem))
            {

                objItem.Subject = termin.Attributes.GetNamedItem("subject").Value;
                objItem.Location = termin.Attributes.GetNamedItem("location").Value;

                objItem.Body = termin.Attributes.GetNamedItem("body").Value;  // Already delivered in unescaped XML Format -> Domparse automatically handles this.
                objItem.Duration = Convert.ToInt32(termin.Attributes.GetNamedItem("duration").Value);

                XmlNode reminderNode = termin.SelectSingleNode("reminder");
                if (reminderNode != null)
                {
                    objItem.ReminderSet = true;
                    objItem.ReminderMinutesBeforeStart = Convert.ToInt32(reminderNode.Attributes.GetNamedItem("minutesbeforestart").Value);
                }
                else
                {
                    // When no reminder element is sent, both the flag and the minutes are reset.
                    // addTermin only clears the flag.
                    objItem.ReminderSet = false;
                    objItem.ReminderMinutesBeforeStart = 0;
                }
                bool isPrivate = termin.Attributes.GetNamedItem("private") != null && termin.Attributes.GetNamedItem("private").Value.Equals("true", StringComparison.CurrentCultureIgnoreCase);
                bool isImportance = termin.Attributes.GetNamedItem("importance") != null && termin.Attributes.GetNamedItem("importance").Value.Equals("true", StringComparison.CurrentCultureIgnoreCase);
                // Unlike addTermin, absent private and importance attributes actively reset the
                // item to normal sensitivity and importance. This undoes earlier private or
                // high-importance settings.
                if (isPrivate)
                {
                    objItem.Sensitivity = OlSensitivity.olPrivate;
                }
                else
                {
                    objItem.Sensitivity = OlSensitivity.olNormal;
                }
                if (isImportance)
                {
                    objItem.Importance = OlImportance.olImportanceHigh;
                }
                else
                {
                    objItem.Importance = OlImportance.olImportanceNormal;
                }
                if (filter.appointmentCategory != null && filter.appointmentCategory != "-1")
                {
                    objItem.Categories = filter.appointmentCategory;
                }
                else
                {
                    objItem.Categories = "";
                }
                objItem.BusyStatus = OlBusyStatus.olBusy;
                String recurring = termin.Attributes.GetNamedItem("recurring").Value;
                // Recurring items take their times from the pattern's StartTime and EndTime.
                // Non-recurring items get Start, End and AllDayEvent set directly in the else
                // branch.
                if (recurring.Equals("true"))
                {
                    // The pattern element must exist when recurring is "true". The type switch
                    // below mirrors addTermin's, and unlisted numbers leave the type unchanged.
                    XmlNode patternNode = termin.SelectSingleNode("pattern");
                    RecurrencePattern recurrencePattern = objItem.GetRecurrencePattern();
                    int type = Convert.ToInt32(patternNode.Attributes.GetNamedItem("reccurrencetype").Value);
                    switch (type)
                    {
                        case 0: //Daily
                            recurrencePattern.RecurrenceType = OlRecurrenceType.olRecursDaily;
                            recurrencePattern.Interval = Convert.ToInt32(patternNode.Attributes.GetNamedItem("interval").Value);
                            break;
                        case 1: //Weekly
                            recurrencePattern.RecurrenceType = OlRecurrenceType.olRecursWeekly;
                            recurrencePattern.DayOfWeekMask = CalraRelRegistryHelper.toDaysOfWeek(patternNode.Attributes.GetNamedItem("dayofweekmask").Value);
                            recurrencePattern.Interval = Convert.ToInt32(patternNode.Attributes.GetNamedItem("interval").Value);
                            break;
                        case 2: // Monthly
                            recurrencePattern.RecurrenceType = OlRecurrenceType.olRecursMonthly;
                            recurrencePattern.Interval = Convert.ToInt32(patternNode.Attributes.GetNamedItem("interval").Value);
                            recurrencePattern.DayOfMonth = Convert.ToInt32(patternNode.Attributes.GetNamedItem("dayofmonth").Value);
                            break;
                        case 3: //MonthNth   
                            recurrencePattern.RecurrenceType = OlRecurrenceType.olRecursMonthNth;
                            recurrencePattern.DayOfWeekMask = CalraRelRegistryHelper.toDaysOfWeek(patternNode.Attributes.GetNamedItem("dayofweekmask").Value);
                            recurrencePattern.Interval = Convert.ToInt32(patternNode.Attributes.GetNamedItem("interval").Value);
                            recurrencePattern.Instance = Convert.ToInt32(patternNode.Attributes.GetNamedItem("instance").Value);
                            break;

                        case 5: //Yearly
                            recurrencePattern.RecurrenceType = OlRecurrenceType.olRecursYearly;
                            recurrencePattern.DayOfMonth = Convert.ToInt32(patternNode.Attributes.GetNamedItem("dayofmonth").Value);
                            recurrencePattern.MonthOfYear = Convert.ToInt32(patternNode.Attributes.GetNamedItem("monthofyear").Value);
                            break;
                        case 6: //YearNth
                            recurrencePattern.RecurrenceType = OlRecurrenceType.olRecursYearNth;
                            recurrencePattern.DayOfWeekMask = CalraRelRegistryHelper.toDaysOfWeek(patternNode.Attributes.GetNamedItem("dayofweekmask").Value);
                            recurrencePattern.MonthOfYear = Convert.ToInt32(patternNode.Attributes.GetNamedItem("monthofyear").Value);
                            recurrencePattern.Instance = Convert.ToInt32(patternNode.Attributes.GetNamedItem("instance").Value);
                            break;
                    }
                    recurrencePattern.PatternStartDate = DateTime.Parse(patternNode.Attributes.GetNamedItem("patternstartdate").Value, CultureInfo.CreateSpecificCulture("de-DE"));
                    if (patternNode.Attributes.GetNamedItem("patternenddate") != null)
                    {
                        recurrencePattern.PatternEndDate = DateTime.Parse(patternNode.Attributes.GetNamedItem("patternenddate").Value, CultureInfo.CreateSpecificCulture("de-DE"));
                    }
                    else if (patternNode.Attributes.GetNamedItem("occurence") != null)
                    {
                        recurrencePattern.Occurrences = Convert.ToInt32(patternNode.Attributes.GetNamedItem("occurence").Value);
                    }
                    else
                    {
                        recurrencePattern.NoEndDate = true;
                    }
                    // These set the time of day for every occurrence from the termin's start and
                    // end attributes.
                    recurrencePattern.StartTime = DateTime.Parse(termin.Attributes.GetNamedItem("start").Value, CultureInfo.CreateSpecificCulture("de-DE"));
                    recurrencePattern.EndTime = DateTime.Parse(termin.Attributes.GetNamedItem("end").Value, CultureInfo.CreateSpecificCulture("de-DE"));

                    if (Marshal.IsComObject(recurrencePattern)) Marshal.ReleaseComObject(recurrencePattern);


                    // The master is saved and its id captured before exceptions are processed.
                    // Each exception then re-fetches the master by that id, because the previous
                    // iteration released its reference.
                    objItem.Save();
                    string recurringItemId;
                    try
                    {
                        objItem.Close(OlInspectorClose.olSave); //Implicit Save
                    }
                    catch (Exception) { }
                    recurringItemId = objItem.EntryID;

                    foreach (XmlNode exception in patternNode.ChildNodes)
                    {
                        AppointmentItem recurringItem = getOutlookAppointment(recurringItemId);
                        RecurrencePattern recurringPattern = recurringItem.GetRecurrencePattern();
                        // As in addTermin, the fixed-format parse is outside any try, so a
                        // malformed originaldate throws out of changeTermin after the pattern was
                        // already saved.
                        DateTime originalDate = DateTime.ParseExact(exception.Attributes.GetNamedItem("originaldate").Value, "dd.MM.yyyy HH:mm:ss", null);
                        AppointmentItem occurrenceItem = null;
                        try
                        {
                            // GetOccurrence throws when the pattern has no occurrence at that
                            // time. The exception is swallowed, leaving occurrenceItem null.
                            occurrenceItem = recurringPattern.GetOccurrence(originalDate);
                        }
                        catch (Exception) { }
                        if (occurrenceItem != null)
                        {

                            string deleted = exception.Attributes.GetNamedItem("deleted").Value;
                            if (deleted.Equals("true"))
                            {
                                occurrenceItem.Delete();

                            }
                            else
                            {
                                // The nested termin from TerminToXml has recurring "false", so the
                                // recursive call takes the non-recurring branch and moves that
                                // single occurrence. Its report node is discarded, and the
                                // recursive call releases the occurrence itself.
                                XmlNode childTermin = exception.SelectSingleNode("termin");
                                changeTermin(childTermin, doc, occurrenceItem, filter);

                            }
                        }
                        else
                        {
                            try
                            {
                                occurrenceItem.Close(OlInspectorClose.olDiscard);
                            }
                            catch (Exception) { }
                            //Exception is already removed when changing the whole pattern.
                        }

                        // The master is saved after every exception, so each deletion or move is
                        // persisted before the next one re-fetches the item.
                        recurringItem.Save();
                        try
                        {
                            recurringItem.Close(OlInspectorClose.olSave);
                            if (occurrenceItem != null) Marshal.ReleaseComObject(occurrenceItem);
                            Marshal.ReleaseComObject(recurringItem);
                            Marshal.ReleaseComObject(recurringPattern);
                        }
                        catch (Exception) { }


                    }

                }
                else
                {
                    //non recurring for selection "only Change"
                    try
                    {
                        // Parse failures for start, end or allday are logged as errors and do not
                        // abort. Subject, body and the other fields set above are still saved.
                        objItem.Start = DateTime.Parse(termin.Attributes.GetNamedItem("start").Value, CultureInfo.CreateSpecificCulture("de-DE"));
                        objItem.End = DateTime.Parse(termin.Attributes.GetNamedItem("end").Value, CultureInfo.CreateSpecificCulture("de-DE"));
                        objItem.AllDayEvent = termin.Attributes.GetNamedItem("allday") != null && termin.Attributes.GetNamedItem("allday").Value.Equals("true", StringComparison.CurrentCultureIgnoreCase);
                    }
                    catch (Exception e)
                    {
                        log.Error("### ERROR on changeTermin (recstate=false) objItem.Start|End|AllDayEvent ###", e);
                        log.Error(termin.OuterXml);
                    }
                    objItem.Save();
                    objItem.Close(OlInspectorClose.olSave); // Implicit Save
                }
            }
            XmlAttribute attTermin = null;

            attTermin = doc.CreateAttribute("", "timoid", "");
            attTermin.Value = termin.Attributes.GetNamedItem("timoid").Value;
            terminChanged.Attributes.Append(attTermin);
            
            attTermin = doc.CreateAttribute("", "outlookid", "");
            // The item's current EntryID is reported when the item was available. Otherwise the id
            // from the input is echoed back unchanged.
            attTermin.Value = objItem != null ? objItem.EntryID : id;
            terminChanged.Attributes.Append(attTermin);

            attTermin = doc.CreateAttribute("", "type", "");
            attTermin.Value = termin.Attributes.GetNamedItem("type").Value;
            terminChanged.Attributes.Append(attTermin);
            // The item is released here even when the caller passed it in, as in conflict
            // resolution, so callers must not reuse it afterwards.
            if (objItem != null && Marshal.IsComObject(objItem)) Marshal.ReleaseComObject(objItem);
            return terminChanged;
        }

        /// <summary>
        /// Builds the filterData element sent with both the data request and the status report. It
        /// copies the filter's identifiers, category, conflict mode and version. Dates are included
        /// only when their flag is set.
        /// </summary>
        private XmlElement getSettingsXML(XmlDocument xmlDoc, CalraRelCalendarFilter filter)
        {
            log.Info("Start getSettingsXML");

            XmlElement settings = xmlDoc.CreateElement("filterData");

            settings.SetAttribute("resolveconflict", filter.resolveconflict);
            settings.SetAttribute("syncType", filter.syncType);
            settings.SetAttribute("autosync", "false"); // we do not use any AutoSync function in CalraRel; we use a thread on this taskpane (clientside)
            settings.SetAttribute("calrarelCalender", filter.mCalraRelKalenderId);
            settings.SetAttribute("appointmentcategory", filter.appointmentCategory);
            settings.SetAttribute("outlookCalender", filter.mOutlookKalenderId);
            string start = "";
            if (filter.mUseStart)
            {
                // In a custom format string the dots are literal characters, so the date always
                // reads like "dd.MM.yyyy" whatever the current culture. When mUseStart is false an
                // empty string is sent instead.
                start = filter.mStart.ToString("dd.MM.yyyy");
            }
            settings.SetAttribute("start", start);
            string ende = "";
            if (filter.mUseEnde)
            {
                ende = filter.mEnde.ToString("dd.MM.yyyy");
            }
            settings.SetAttribute("ende", ende);
            // onlySelectedAppointments and useDates are always opposite. Selection mode reports no
            // date use, even if the start and end flags are set.
            if (filter.mOnlySelected)
            {
                settings.SetAttribute("onlySelectedAppointments", "true");
                settings.SetAttribute("useDates", "false");
            }
            else
            {
                settings.SetAttribute("onlySelectedAppointments", "false");
                settings.SetAttribute("useDates", "true");
            }
            settings.SetAttribute("privatestate", filter.mPrivate);
            settings.SetAttribute("assemblyVersion", filter.assemblyVersion);

            log.Info(settings.OuterXml);
            log.Info("End getSettingsXML");
            return settings;
        }
    }
}
