// The host's part, as Outlook does it: fills the stand-in Outlook from an XML file, loads the
// BrariNor add-in as VSTO does, and offers the ribbon's buttons over a list of mails and
// appointments (the explorer's selection). Usage: mono Example.exe [outlook.xml]
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Timer = System.Windows.Forms.Timer;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;

namespace BrariNor.Example
{
    /// <summary>
    /// Main runs the whole session on one thread: it fills Outlook from the XML file, loads the
    /// add-in, reads the ribbon's XML once and hands it to HostWindow, whose message loop then
    /// serves the ribbon callbacks until the window closes.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the thread that runs its message
        /// loop.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            // Without an argument the data file is outlook.xml next to the executable, not in the
            // working directory.
            string file = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "outlook.xml");
            Microsoft.Office.Interop.Outlook.Application outlook = new Microsoft.Office.Interop.Outlook.Application();
            // Outlook is filled before the add-in is loaded, because Load raises the add-in's
            // Startup at once and its handler then sees the categories, folders and items.
            fill(outlook, file);

            // Outlook starts its add-ins on its window thread, whose message loop runs their timers and tasks
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            CalraRelAddIn addIn = new CalraRelAddIn();
            // Load hands outlook to the add-in, which reads it back through GetHostItem in
            // Initialize, and raises Startup synchronously within this call.
            addIn.Load(outlook);
            // RequestService returns a newly created ribbon object for the IRibbonExtensibility
            // GUID; this one object receives every later callback.
            IRibbonExtensibility ribbon = (IRibbonExtensibility)addIn.RequestService(typeof(IRibbonExtensibility).GUID);
            XmlDocument customUI = new XmlDocument();
            // The explorer's ribbon XML is parsed once; its root's onLoad attribute names the load
            // callback, and HostWindow builds its buttons from the same document.
            customUI.LoadXml(ribbon.GetCustomUI("Microsoft.Outlook.Explorer"));
            // The load callback receives a HostRibbonUI where Office passes its IRibbonUI.
            callback(ribbon, customUI.DocumentElement.GetAttribute("onLoad"), new HostRibbonUI());

            // Application.Run shows the window and runs the message loop on this thread until the
            // window closes.
            System.Windows.Forms.Application.Run(new HostWindow(outlook, ribbon, customUI));
        }

        /// <summary>Fills Outlook: categories, calendar folders, mails into the Inbox, appointments.</summary>
        public static void fill(Microsoft.Office.Interop.Outlook.Application outlook, string file)
        {
            // Children of the root are handled in document order, so a calendar element must come
            // before any appointment whose folder names it, or the dictionary lookup throws
            // KeyNotFoundException.
            XmlDocument data = new XmlDocument();
            data.Load(file);
            NameSpace session = outlook.Session;
            MAPIFolder calendar = session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar);
            // Maps folder names to calendar folders: the default calendar is reached as
            // "Calendar", and each calendar element adds a subfolder of it.
            Dictionary<string, MAPIFolder> folders = new Dictionary<string, MAPIFolder> { { "Calendar", calendar } };
            // OfType skips text and comment nodes, and element names other than the four cases are
            // passed over.
            foreach (XmlElement element in data.DocumentElement.ChildNodes.OfType<XmlElement>())
            {
                switch (element.Name)
                {
                    case "category":
                        session.Categories.Add(element.GetAttribute("name"));
                        break;
                    case "calendar":
                        // A repeated name adds another subfolder, and the dictionary keeps the one
                        // added last.
                        folders[element.GetAttribute("name")] = calendar.Folders.Add(element.GetAttribute("name"), OlDefaultFolders.olFolderCalendar);
                        break;
                    case "mail":
                        MailItem mail = (MailItem)session.GetDefaultFolder(OlDefaultFolders.olFolderInbox).Items.Add(OlItemType.olMailItem);
                        mail.Subject = element.GetAttribute("subject");
                        mail.SenderEmailAddress = element.GetAttribute("from");
                        // The sending account comes from the root's account attribute and is the
                        // same for every mail of the file.
                        mail.SendUsingAccount = new Account(data.DocumentElement.GetAttribute("account"));
                        // Recipients are separated by semicolons; empty entries are dropped, so
                        // "a;;b;" adds two recipients.
                        foreach (string to in element.GetAttribute("to").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            mail.Recipients.Add(to);
                        }
                        // A missing attribute gives an empty string, which date rejects with a
                        // FormatException.
                        mail.ReceivedTime = date(element.GetAttribute("received"));
                        mail.Body = element.InnerText.Trim();
                        mail.Save();
                        break;
                    case "appointment":
                        AppointmentItem appointment = (AppointmentItem)folders[element.GetAttribute("folder")].Items.Add(OlItemType.olAppointmentItem);
                        appointment.Subject = element.GetAttribute("subject");
                        appointment.Start = date(element.GetAttribute("start"));
                        appointment.End = date(element.GetAttribute("end"));
                        appointment.Location = element.GetAttribute("location");
                        appointment.Body = element.InnerText.Trim();
                        // Only the exact value "true" makes the appointment private; any other
                        // value, or none, leaves it normal.
                        appointment.Sensitivity = element.GetAttribute("private") == "true" ? OlSensitivity.olPrivate : OlSensitivity.olNormal;
                        if (element.HasAttribute("weeklyUntil"))
                        {
                            // A weeklyUntil attribute makes the appointment recur weekly, from the
                            // day of its start up to the parsed end.
                            RecurrencePattern pattern = appointment.GetRecurrencePattern();
                            pattern.RecurrenceType = OlRecurrenceType.olRecursWeekly;
                            // Date drops the time of day, so the pattern starts at midnight of the
                            // start day.
                            pattern.PatternStartDate = appointment.Start.Date;
                            pattern.PatternEndDate = date(element.GetAttribute("weeklyUntil"));
                        }
                        // Saved after the recurrence is set, so the item is stored together with
                        // its pattern.
                        appointment.Save();
                        break;
                }
            }
        }

        /// <summary>
        /// Accepts only two-digit day, month, hour and minute with a four-digit year in the form
        /// dd.MM.yyyy HH:mm; the invariant culture keeps parsing independent of the machine's
        /// settings.
        /// </summary>
        private static DateTime date(string value) => DateTime.ParseExact(value, "dd.MM.yyyy HH:mm", CultureInfo.InvariantCulture);

        /// <summary>Calls a ribbon callback by its name, as Office does.</summary>
        public static object callback(object ribbon, string name, object argument) =>
            ribbon.GetType().GetMethod(name).Invoke(ribbon, new[] { argument });
    }

    /// <summary>Outlook's window: the explorer's items and the ribbon's buttons, grouped by where Outlook shows them.</summary>
    public class HostWindow : Form
    {
        private readonly Microsoft.Office.Interop.Outlook.Application outlook;
        /// <summary>
        /// Shows one line per item; the row at index i describes shown[i], which select and refresh
        /// rely on.
        /// </summary>
        private readonly ListBox items = new ListBox();
        private readonly List<object> shown = new List<object>();

        public HostWindow(Microsoft.Office.Interop.Outlook.Application outlook, object ribbon, XmlDocument customUI)
        {
            this.outlook = outlook;
            Text = "Outlook (host example) - BrariNor";
            Size = new Size(900, 600);
            items.Dock = DockStyle.Fill;
            // Several rows can be chosen with Shift and Ctrl, and select copies all of them into
            // the explorer's selection.
            items.SelectionMode = SelectionMode.MultiExtended;
            items.SelectedIndexChanged += (sender, e) => select();
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            // Each tab and context menu of the ribbon XML becomes a row: a label naming its idMso,
            // then one button per button element inside it; local-name() matches the elements
            // whatever namespace the customUI uses.
            foreach (XmlElement group in customUI.DocumentElement.SelectNodes("//*[local-name()='tab' or local-name()='contextMenu']"))
            {
                buttons.Controls.Add(new Label { Text = group.LocalName + " " + group.GetAttribute("idMso") + ":", AutoSize = true, Padding = new Padding(0, 8, 0, 0) });
                foreach (XmlElement button in group.SelectNodes(".//*[local-name()='button']"))
                {
                    Button press = new Button { AutoSize = true, Name = button.GetAttribute("id"), TextImageRelation = TextImageRelation.ImageBeforeText };
                    // Label and image callbacks get a control without context, as they run once
                    // while the window is built.
                    HostRibbonControl control = new HostRibbonControl(button.GetAttribute("id"), null);
                    press.Text = (string)Program.callback(ribbon, button.GetAttribute("getLabel"), control);
                    // getImage is optional; without it the button shows its label only.
                    if (button.HasAttribute("getImage"))
                    {
                        press.Image = (Image)Program.callback(ribbon, button.GetAttribute("getImage"), control);
                    }
                    // The group's idMso is captured per button, so a click hands the callback the
                    // context for where Outlook would show it, read at the moment of the click.
                    string where = group.GetAttribute("idMso");
                    press.Click += (sender, e) =>
                    {
                        Program.callback(ribbon, button.GetAttribute("onAction"), new HostRibbonControl(button.GetAttribute("id"), context(where)));
                        // Refreshing right after the callback shows at once what the action
                        // changed in Outlook.
                        refresh();
                    };
                    buttons.Controls.Add(press);
                }
                // A flow break after the group's last control starts the next group on a new row;
                // for a group without buttons that control is its label.
                buttons.SetFlowBreak(buttons.Controls[buttons.Controls.Count - 1], true);
            }
            // The filled list is added before the top panel, so docking gives the panel its height
            // first and the list takes the rest.
            Controls.Add(items);
            Controls.Add(buttons);
            // the add-in's windows are modeless: show what they changed
            Timer timer = new Timer { Interval = 1000 };
            // Checked once a second; refresh leaves the list untouched while its lines are
            // unchanged.
            timer.Tick += (sender, e) => refresh();
            timer.Start();
            // The first fill happens here, before the window is shown.
            refresh();
        }

        /// <summary>The explorer on its tab, an inspector on the first selected mail on the read-mail tab, else the selection.</summary>
        private object context(string where)
        {
            // On TabMail the callback gets the explorer, on TabReadMessage the inspector of the
            // first selected mail or null when no mail is selected, and for any other place, such
            // as a context menu, the selection itself.
            Explorer explorer = outlook.ActiveExplorer();
            if (where == "TabMail")
            {
                return explorer;
            }
            if (where == "TabReadMessage")
            {
                MailItem mail = explorer.Selection.OfType<MailItem>().FirstOrDefault();
                return mail?.GetInspector;
            }
            return explorer.Selection;
        }

        private void select()
        {
            // Rebuilds the explorer's selection from scratch out of the chosen rows, mapped
            // through shown; no chosen row leaves it empty.
            Explorer explorer = outlook.ActiveExplorer();
            explorer.ClearSelection();
            foreach (int index in items.SelectedIndices)
            {
                explorer.AddToSelection(shown[index]);
            }
        }

        private void refresh()
        {
            // The explorer's selection is taken before the list is touched, since each SetSelected
            // below raises SelectedIndexChanged and select then rewrites the explorer's selection
            // from the rows chosen so far.
            List<object> selected = outlook.ActiveExplorer().Selection.OfType<object>().ToList();
            List<string> lines = new List<string>();
            shown.Clear();
            // Inbox mails come first, then appointments, the same order in which lines and shown
            // are built.
            foreach (MailItem mail in outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox).Items)
            {
                shown.Add(mail);
                lines.Add("Mail: " + mail.Subject + "  (from " + mail.SenderEmailAddress + ", " + mail.ReceivedTime.ToString("g") + ")");
            }
            MAPIFolder calendar = outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar);
            // The default calendar first, then its direct subfolders; deeper subfolders are not
            // listed.
            foreach (MAPIFolder folder in new[] { calendar }.Concat(calendar.Folders.OfType<MAPIFolder>()))
            {
                foreach (AppointmentItem appointment in folder.Items)
                {
                    shown.Add(appointment);
                    // A recurring appointment shows its count of exceptions and a categorized one
                    // its categories, so changes the add-in makes there appear as changed lines.
                    lines.Add("Appointment in " + folder.Name + ": " + appointment.Subject + "  (" + appointment.Start.ToString("g") + " - "
                        + appointment.End.ToString("t") + (appointment.IsRecurring ? ", recurring, " + appointment.GetRecurrencePattern().Exceptions.Count + " exceptions" : "")
                        + (appointment.Categories != "" ? ", category " + appointment.Categories : "") + ")");
                }
            }
            // Equal lines leave the list alone so the user's selection and scroll position stay;
            // shown has been rebuilt in the same order and still matches the rows.
            if (lines.SequenceEqual(items.Items.Cast<string>()))
            {
                return;
            }
            // BeginUpdate holds back repainting until EndUpdate while the rows are replaced and
            // reselected.
            items.BeginUpdate();
            items.Items.Clear();
            items.Items.AddRange(lines.ToArray());
            // Rows whose item was in the explorer's selection before are selected again.
            for (int i = 0; i < shown.Count; i++)
            {
                if (selected.Contains(shown[i]))
                {
                    items.SetSelected(i, true);
                }
            }
            items.EndUpdate();
        }
    }
}
