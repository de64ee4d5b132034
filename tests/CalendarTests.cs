/*
 * Exercises the add-in's calendar synchronization against the CRM server that the shared Host
 * fixture runs, driving it through ribbon buttons and windows as a user would. Each test starts
 * from a fresh copy of the CRM sample data and gets a new, uniquely named Outlook subfolder, which
 * is stored as the selected calendar; Dispose closes the add-in's windows and puts the earlier
 * calendar setting back. The synchronize helper presses the sync button, optionally switches to
 * selected appointments, and clicks Synchronize while a Dialogs instance answers the message
 * boxes. Results are then looked up by subject, in the CRM data file through crmAppointment and in
 * the test folder through outlookAppointment. A few private methods of the sync class are reached
 * by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using BrariNor.model;
using BrariNor.view;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace BrariNor.Tests
{
    /// <summary>
    /// Puts this class in the collection that shares the one Host fixture; xUnit runs the tests of
    /// a collection one after another, so the global settings and the single Outlook instance are
    /// never used by two tests at the same time.
    /// </summary>
    [Collection("BrariNor")]
    public class CalendarTests : IDisposable
    {
        private readonly Host host;
        /// <summary>
        /// This test's own calendar folder, so appointments left behind by other tests never count
        /// in lookups or sync results.
        /// </summary>
        private readonly MAPIFolder calendar;
        /// <summary>
        /// Value of the selected-calendar setting before this test, written back in Dispose.
        /// </summary>
        private readonly string oldCalendar;

        public CalendarTests(Host host)
        {
            this.host = host;
            // Overwrites the CRM data file with the sample data, so every test sees the same CRM
            // appointments no matter what earlier tests stored.
            host.resetCrm();
            // The "N" format gives the Guid as 32 hex digits without hyphens, so every test gets a
            // folder name no other folder has.
            calendar = host.outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar).Folders.Add("Test " + Guid.NewGuid().ToString("N"));
            // Settings.set hands back the previous value, which is kept here for Dispose.
            oldCalendar = Settings.set("selectedCalender", calendar.EntryID);
        }

        public void Dispose()
        {
            // Closes the add-in windows a test left open, so Host.open in a later test cannot
            // return a stale form of the same type.
            Host.closeAll();
            Settings.set("selectedCalender", oldCalendar);
        }

        /// <summary>
        /// Creates and saves a one-hour appointment in the test folder; the save gives it the
        /// EntryID that the CRM later records as outlookid.
        /// </summary>
        private AppointmentItem appointment(string subject, DateTime start)
        {
            AppointmentItem item = (AppointmentItem)calendar.Items.Add(OlItemType.olAppointmentItem);
            item.Subject = subject;
            item.Start = start;
            item.Duration = 60;
            item.Location = "Office";
            item.Save();
            return item;
        }

        /// <summary>
        /// Reloads the CRM file on every call so it sees what the server last wrote; gives the
        /// first appointment with the subject, or null when there is none.
        /// </summary>
        private XmlElement crmAppointment(string subject) =>
            host.crm().SelectNodes("/crm/appointments/appointment").OfType<XmlElement>().FirstOrDefault(a => a.GetAttribute("subject") == subject);

        /// <summary>
        /// Looks only in the test folder and gives null when no appointment has the subject.
        /// </summary>
        private AppointmentItem outlookAppointment(string subject) => calendar.Items.OfType<AppointmentItem>().FirstOrDefault(a => a.Subject == subject);

        /// <summary>Ribbon: calendar sync, then Synchronize in the filter window.</summary>
        private void synchronize(Dialogs dialogs, bool onlySelected = false, Action beforeSync = null)
        {
            // Passes the active explorer as context, as Outlook does for a button on the main
            // window's ribbon.
            host.press("CalraRelCalendarSync", host.outlook.ActiveExplorer());
            // The filter window must be open before its controls can be set; open pumps pending
            // messages and takes the newest window of that type.
            CalraRelAppointmentSyncFilterForm form = Host.open<CalraRelAppointmentSyncFilterForm>();
            if (onlySelected)
            {
                // Restricts the run to the appointments selected beforehand with host.select.
                Host.control<RadioButton>(form, "selectedAppointments").Checked = true;
            }
            // Runs after the filter window has fetched what it shows but before the click, so a
            // test can change the server between those two requests.
            beforeSync?.Invoke();
            // Starts the sync; the modal message boxes it opens are confirmed by the Dialogs
            // timer, whose texts the callers then check.
            Host.control<Button>(form, "btnAppSync").PerformClick();
        }

        [Fact]
        public void calendarSyncExchangesBothWaysAndResolvesConflictsAsChosen()
        {
            // First round: this one Outlook appointment goes to the CRM ("1 stored") and the two
            // sample CRM appointments come into Outlook ("2 added").
            AppointmentItem mine = appointment("Customer visit", new DateTime(2026, 12, 16, 10, 0, 0));
            using (Dialogs dialogs = new Dialogs())
            {
                synchronize(dialogs);
                Assert.Contains("1 stored and 0 updated from Outlook, 2 added to", dialogs.messages.Last());
            }
            // The CRM links its record to the Outlook item by storing the item's EntryID in
            // outlookid.
            Assert.Equal(mine.EntryID, crmAppointment("Customer visit").GetAttribute("outlookid"));
            AppointmentItem kickOff = outlookAppointment("Kick-off Alpha Website");
            // CRM values arrive in the matching Outlook fields: the start time, high importance
            // and a reminder 15 minutes before the start.
            Assert.Equal(new DateTime(2026, 12, 14, 10, 0, 0), kickOff.Start);
            Assert.Equal(OlImportance.olImportanceHigh, kickOff.Importance);
            Assert.Equal(15, kickOff.ReminderMinutesBeforeStart);
            // The recurring CRM appointment becomes a weekly Monday series with the CRM's end date
            // as pattern end.
            RecurrencePattern weekly = outlookAppointment("Jour fixe").GetRecurrencePattern();
            Assert.Equal(OlRecurrenceType.olRecursWeekly, weekly.RecurrenceType);
            Assert.Equal(OlDaysOfWeek.olMonday, weekly.DayOfWeekMask);
            Assert.Equal(new DateTime(2027, 1, 25), weekly.PatternEndDate);
            Assert.NotNull(weekly.GetOccurrence(new DateTime(2026, 12, 21, 9, 0, 0)));
            // The next Monday has no occurrence, so GetOccurrence throws; the test expects that
            // date to be left out of the series.
            Assert.ThrowsAny<System.Exception>(() => weekly.GetOccurrence(new DateTime(2026, 12, 28, 9, 0, 0)));

            // the CRM's side: a change, a delete, and a change where Outlook changed too
            XmlDocument crm = host.crm();
            // Dates in the CRM file use the day.month.year hour:minute:second form; changed="true"
            // is what marks a record for the next sync.
            XmlElement changed = (XmlElement)crm.SelectSingleNode("//appointment[@timoid='A1']");
            changed.SetAttribute("subject", "Kick-off moved");
            changed.SetAttribute("start", "14.12.2026 14:00:00");
            changed.SetAttribute("end", "14.12.2026 15:30:00");
            changed.SetAttribute("changed", "true");
            ((XmlElement)crm.SelectSingleNode("//appointment[@timoid='A2']")).SetAttribute("deleted", "true");
            // Changed on both sides below, so the next sync reports exactly one conflict for this
            // appointment.
            XmlElement both = (XmlElement)crm.SelectSingleNode("//appointment[@subject='Customer visit']");
            both.SetAttribute("subject", "Customer visit (CRM)");
            both.SetAttribute("changed", "true");
            // Writes the edits to the file the CRM server reads its data from.
            crm.Save(host.dataPath);
            Thread.Sleep(1100);
            mine.Subject = "Customer visit (Outlook)";
            mine.Save();

            using (Dialogs dialogs = new Dialogs())
            {
                string conflict = null;
                // The conflict window is neither kind of message box, so Dialogs hands it here:
                // the handler records both sides' texts, takes Outlook's version of the only
                // conflict and clicks resolve.
                dialogs.other = form =>
                {
                    CalraRelConflictForm conflicts = (CalraRelConflictForm)form;
                    // Single fails the test unless exactly one conflict is listed.
                    CalraRelConflict only = conflicts.getResults().Single();
                    conflict = only.infoOL + " / " + only.infoCalraRel;
                    only.takeOL = true;
                    Host.control<Button>(form, "resolve").PerformClick();
                };
                synchronize(dialogs);
                Assert.Contains("Customer visit (Outlook)", conflict);
                Assert.Contains("Customer visit (CRM)", conflict);
                // One CRM change reached Outlook (the moved kick-off) and the one conflict was
                // settled with the Outlook side.
                Assert.Contains("1 changed in Outlook, 1 conflicts resolved with Outlook's version", dialogs.messages.Last());
            }
            Assert.Equal(new DateTime(2026, 12, 14, 14, 0, 0), outlookAppointment("Kick-off moved").Start);
            Assert.Null(outlookAppointment("Jour fixe"));
            Assert.Equal("Customer visit (Outlook)", outlookAppointment("Customer visit (Outlook)").Subject);
            // The EntryID is unchanged and the CRM record now has Outlook's subject, so the link
            // survived the conflict.
            Assert.Equal(mine.EntryID, crmAppointment("Customer visit (Outlook)").GetAttribute("outlookid"));
            // After the sync the CRM's changed flag is reset to "false", so the change is not sent
            // again.
            Assert.Equal("false", crmAppointment("Kick-off moved").GetAttribute("changed"));

            // a CRM change of an appointment gone from Outlook is reported back with the CRM's id
            XmlDocument gone = new XmlDocument();
            // A changed CRM record whose id matches no Outlook item.
            gone.LoadXml("<termin id='gone' timoid='A1' type='1' subject='Gone' location='' body='' duration='30' recurring='false' start='14.12.2026 10:00:00' end='14.12.2026 10:30:00' />");
            // changeTermin is private; it is called with the record, an empty answer document,
            // null and a default filter, and gives back the node reported to the CRM.
            XmlNode reported = (XmlNode)typeof(BrariNor.control.CalraRelAppointmentSync).GetMethod("changeTermin", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Globals.CalraRelAddIn.appSync, new object[] { gone.DocumentElement, new XmlDocument(), null, new CalraRelCalendarFilter() });
            // With no Outlook item found, the report carries the CRM's own id in outlookid.
            Assert.Equal("gone", reported.Attributes["outlookid"].Value);
        }

        [Fact]
        public void calendarSyncShowsAnEmptyCrmAnswerAsError()
        {
            string url = null;
            try
            {
                using (Dialogs dialogs = new Dialogs())
                {
                    // the window got the CRM's calendars; then the CRM answers with nothing
                    synchronize(dialogs, false, () => url = Settings.set("url", Host.server("", new List<string>())));
                    // Parsing the empty body fails with the XML reader's "Root element is
                    // missing." text, shown as the only message.
                    Assert.Equal("Error: Root element is missing.", dialogs.messages.Single());
                }
            }
            finally
            {
                // url stays null if the lambda never ran, and then there is nothing to restore.
                if (url != null)
                {
                    Settings.set("url", url);
                }
            }
        }

        [Fact]
        public void conflictWindowShowsOnlyTheSidesOfTheChosenRow()
        {
            XmlDocument crm = new XmlDocument();
            // Three rows follow: both sides, a CRM side only, and an Outlook side only.
            crm.LoadXml("<conflicts><calrarel subject='CRM side' location='Room 1' start='14.12.2026 10:00:00' end='14.12.2026 11:00:00' body='CRM text' />"
                + "<calrarel subject='Only CRM' location='Room 2' start='15.12.2026 10:00:00' end='15.12.2026 11:00:00' body='' /></conflicts>");
            AppointmentItem outlookSide = appointment("Outlook side", new DateTime(2026, 12, 14, 10, 0, 0));
            CalraRelConflictForm form = new CalraRelConflictForm(new List<CalraRelConflict> {
                new CalraRelConflict(outlookSide, crm.DocumentElement.ChildNodes[0]),
                new CalraRelConflict(null, crm.DocumentElement.ChildNodes[1]),
                new CalraRelConflict(outlookSide, null) });
            form.Show();
            DataGridView grid = Host.control<DataGridView>(form, "dataGridView");
            // OnCellContentClick is protected, so reflection raises CellContentClick the way a
            // click on the cell would.
            MethodInfo click = typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance);
            Action<int> choose = row =>
            {
                // The current cell is set first so the form reads the clicked row as the chosen
                // one.
                grid.CurrentCell = grid.Rows[row].Cells["infoOLData"];
                click.Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, row) });
            };
            choose(0);
            Assert.Equal("Outlook side", Host.control<Control>(form, "subjectOL").Text);
            choose(1);
            // A row with no Outlook side clears the Outlook fields instead of keeping the previous
            // row's text.
            Assert.Equal("", Host.control<Control>(form, "subjectOL").Text);
            Assert.Equal("", Host.control<Control>(form, "messageOL").Text);
            Assert.Equal("Only CRM", Host.control<Control>(form, "tSubject").Text);
            // Row 0 fills the CRM fields again first, so row 2 proves they are cleared rather than
            // never filled.
            choose(0);
            choose(2);
            Assert.Equal("Outlook side", Host.control<Control>(form, "subjectOL").Text);
            Assert.Equal("", Host.control<Control>(form, "tSubject").Text);
            Assert.Equal("", Host.control<Control>(form, "tCity").Text);
        }
    
        [Fact]
        public void onlySelectedAppointmentsAreSent()
        {
            AppointmentItem chosen = appointment("Chosen", new DateTime(2026, 12, 17, 9, 0, 0));
            // A second appointment that is not selected and must stay out of the CRM.
            appointment("Not chosen", new DateTime(2026, 12, 17, 11, 0, 0));
            host.select(chosen);
            using (Dialogs dialogs = new Dialogs())
            {
                synchronize(dialogs, true);
                // "0 added": a run for selected appointments brings nothing from the CRM into
                // Outlook, as the missing series below confirms.
                Assert.Contains("1 stored and 0 updated from Outlook, 0 added to", dialogs.messages.Last());
            }
            Assert.NotNull(crmAppointment("Chosen"));
            Assert.Null(crmAppointment("Not chosen"));
            Assert.Null(outlookAppointment("Jour fixe"));
        }

        [Fact]
        public void periodicSyncRunsWithStoredIntervalAndCalendarsWithoutMessages()
        {
            AppointmentItem mine = appointment("Team lunch", new DateTime(2026, 12, 18, 12, 0, 0));
            using (Dialogs dialogs = new Dialogs())
            {
                // what autoSync's timer calls
                Globals.CalraRelAddIn.appSync.syncMethod();
                Assert.Empty(dialogs.messages);
            }
            Assert.Equal(mine.EntryID, crmAppointment("Team lunch").GetAttribute("outlookid"));
            // The CRM record gets calendar "1", the CRM calendar stored in the settings by Host.
            Assert.Equal("1", crmAppointment("Team lunch").GetAttribute("calendar"));
            Assert.NotNull(outlookAppointment("Kick-off Alpha Website"));

            // an error answer is no sync data: nothing goes back to the CRM as its status
            List<string> requests = new List<string>();
            // A server that answers every request with a failure element and records each request
            // body.
            string url = Settings.set("url", Host.server("<appointmentData success='false' msg='Login failed' />", requests));
            try
            {
                Globals.CalraRelAddIn.appSync.syncMethod();
            }
            finally
            {
                Settings.set("url", url);
            }
            // Exactly one request, holding an appointmentData element; the error answer is not
            // followed by a second request.
            Assert.Contains("<appointmentData>", requests.Single());

            // a run that fails does not end the periodic sync
            int runs = 0;
            CancellationTokenSource stop = new CancellationTokenSource();
            // RunPeriodically is private; it gets an action that fails on every run, a 10 ms
            // interval and the token that ends it.
            typeof(BrariNor.control.CalraRelAppointmentSync).GetMethod("RunPeriodically", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(
                Globals.CalraRelAddIn.appSync, new object[] { (Action)(() => { runs++; throw new InvalidOperationException("sync failed"); }), TimeSpan.FromMilliseconds(10), stop.Token });
            // Pumps the message queue and waits, for at most 200 × 10 ms, about 2 s, until the
            // action has run twice.
            for (int i = 0; i < 200 && runs < 2; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(10);
            }
            stop.Cancel();
            // Two runs mean the first exception did not stop the periodic loop.
            Assert.True(runs >= 2);

            // a stored Outlook calendar that is gone: the default calendar takes the CRM's appointments
            host.resetCrm();
            // An EntryID that no Outlook folder has.
            Settings.set("selectedCalender", "gone");
            Globals.CalraRelAddIn.appSync.syncMethod();
            MAPIFolder standard = host.outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar);
            List<AppointmentItem> added = standard.Items.OfType<AppointmentItem>().Where(a => a.Subject == "Kick-off Alpha Website" || a.Subject == "Jour fixe").ToList();
            // Deleted before the count is checked, so the default calendar is cleaned up even when
            // the assertion fails.
            added.ForEach(a => a.Delete());
            Assert.Equal(2, added.Count);
        }

        [Fact]
        public void cleanUpDeletesWhatTheCrmSyncedIntoTheChosenCalendar()
        {
            AppointmentItem synced = appointment("Synced", new DateTime(2026, 12, 21, 9, 0, 0));
            AppointmentItem own = appointment("Own", new DateTime(2026, 12, 22, 9, 0, 0));
            XmlDocument crm = host.crm();
            // A CRM record linking the "Synced" item, by EntryID and folder, so the clean-up
            // treats it as synced; "Own" has no such record.
            XmlElement linked = crm.CreateElement("appointment");
            linked.SetAttribute("outlookid", synced.EntryID);
            linked.SetAttribute("outlookCalendar", calendar.EntryID);
            crm.SelectSingleNode("/crm/appointments").AppendChild(linked);
            crm.Save(host.dataPath);

            host.press("CalraRelSetting", host.outlook.ActiveExplorer());
            BrariNorSettingsView settings = Host.open<BrariNorSettingsView>();
            // Switches to the second tab and picks the test folder, whose linked appointments
            // btnClean deletes.
            Host.control<TabControl>(settings, "syncSettings").SelectedIndex = 1;
            Host.control<ComboBox>(settings, "selectedCalender").SelectedValue = calendar.EntryID;
            using (Dialogs dialogs = new Dialogs())
            {
                Host.control<Button>(settings, "btnClean").PerformClick();
                Assert.Equal("Done.", dialogs.messages.Last());
            }
            Assert.Null(outlookAppointment("Synced"));
            // Only the linked appointment is removed; the one without a CRM record stays.
            Assert.NotNull(outlookAppointment("Own"));
        }
    }
}
