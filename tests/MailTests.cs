/*
 * Tests the add-in's mail features: storing mails as CRM activities automatically, storing them
 * through the search window, and creating a to-do from a mail. Each test restores the CRM sample
 * data and Dispose closes the add-in's windows. Mails are made in the inbox with Host.mail,
 * selected or opened, and passed as the context of ribbon buttons; results are read back from the
 * CRM data file through activities(). A calendar item in a selection stands for a non-mail item
 * that the buttons must pass over.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using BrariNor.model;
using BrariNor.view;
using Microsoft.Office.Interop.Outlook;
using Application = System.Windows.Forms.Application;
using Xunit;

namespace BrariNor.Tests
{
    [Collection("BrariNor")]
    public class MailTests : IDisposable
    {
        private readonly Host host;

        public MailTests(Host host)
        {
            this.host = host;
            host.resetCrm();
        }

        public void Dispose() => Host.closeAll();

        /// <summary>A non-mail item in the selection, as a meeting request is.</summary>
        private AppointmentItem meeting() => (AppointmentItem)host.outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar).Items.Add(OlItemType.olAppointmentItem);

        /// <summary>
        /// Reloads the file each call, so activities stored since the last call are seen.
        /// </summary>
        private XmlElement[] activities() => host.crm().SelectNodes("/crm/activities/activity").OfType<XmlElement>().ToArray();

        [Fact]
        public void mailsGoToCrmAutomaticallyFromEachButton()
        {
            MailItem karl = host.mail("karl.kunde@alpha.example", "Offer");
            MailItem lars = host.mail("lars@delta.example", "Paper");
            MailItem shared = host.mail("einkauf@alpha.example", "Order");
            MailItem unknown = host.mail("news@nowhere.example", "Newsletter");
            MailItem sent = host.mail("anna@muster.example", "Visit", "greta@gamma.example");
            using (Dialogs dialogs = new Dialogs())
            {
                // explorer tab, two mails: the second follows the stored first
                host.press("CalraRelAutoSync", host.select(karl, lars));
                // Each activity as customerId:kmaId:direction; the second mail's sender is a
                // supplier contact, so both customer ids are -1 and supplierId holds the match
                // instead.
                Assert.Equal(new[] { "c1:k1:in", "-1:-1:in" }, activities().Select(a => a.GetAttribute("customerId") + ":" + a.GetAttribute("kmaId") + ":" + a.GetAttribute("direction")));
                Assert.Equal("s1", activities()[1].GetAttribute("supplierId"));
                Assert.Contains(dialogs.messages, m => m.Contains("Customer: Alpha AG") && m.Contains("Customer contact: Karl Kunde"));
                Assert.Contains(dialogs.messages, m => m.Contains("Supplier: Delta Papier KG") && m.Contains("Supplier contact: Lars Lang"));

                // read-mail tab, a sent mail: the recipients count
                host.press("CalraRelAutoSyncButton", sent.GetInspector);
                Assert.Equal("out", activities()[2].GetAttribute("direction"));
                Assert.Equal("o1", activities()[2].GetAttribute("opportunityId"));
                Assert.Contains("Opportunity: Gamma Neubau", dialogs.messages.Last());

                // context menu: an address of two contacts, then one of none: the search window; other items are passed over
                host.press("CalraRelAutoSyncMenu", host.select(meeting(), shared).Selection);
                Assert.Equal(new[] { "Petra Pohl", "Udo Ulm" }, Host.control<DataGridView>(Host.open<CalraRelSearchForm>(), "dataGridView").Rows.Cast<DataGridViewRow>()
                    .Where(r => !r.IsNewRow).Select(r => r.Cells["customerEmployeeName"].Value));
                host.press("CalraRelAutoSyncMenu", host.select(unknown).Selection);
                // An address with no contact opens the search window with no result rows.
                Assert.DoesNotContain(Host.control<DataGridView>(Host.open<CalraRelSearchForm>(), "dataGridView").Rows.Cast<DataGridViewRow>(), r => !r.IsNewRow);
                // Neither menu press stored an activity; each opened its own search window.
                Assert.Equal(3, activities().Length);
                Assert.Equal(2, Application.OpenForms.OfType<CalraRelSearchForm>().Count());
            }
        }

        [Fact]
        public void searchWindowStoresMailWithChosenRow()
        {
            MailItem unknown = host.mail("news@nowhere.example", "Newsletter");
            host.press("CalraRelManuelSyncMenu", host.select(meeting(), unknown).Selection);
            host.press("CalraRelManuelSyncButton", unknown.GetInspector);
            host.press("CalraRelManuelSync", host.outlook.ActiveExplorer());
            // The menu, read-mail and explorer buttons each open their own search window.
            Assert.Equal(3, Application.OpenForms.OfType<CalraRelSearchForm>().Count());
            CalraRelSearchForm search = Host.open<CalraRelSearchForm>();
            // The window shows the mail's body for the user to compare with the results.
            Assert.Equal("Newsletter - text", Host.control<TextBox>(search, "MailText").Text);
            using (Dialogs dialogs = new Dialogs())
            {
                // Without a chosen row and without a search term the window only shows a message.
                Host.control<Button>(search, "btnSynchronize").PerformClick();
                Assert.Equal("Please choose a result first.", dialogs.messages.Single());
                Host.control<Button>(search, "btnSearch").PerformClick();
                Assert.Equal("Please enter a search term.", dialogs.messages.Last());

                // The upper-case term still finds a contact, so matching ignores case.
                Host.control<TextBox>(search, "SearchTerm").Text = "ULM";
                Host.control<ComboBox>(search, "SearchObject").SelectedValue = "2";
                Host.control<ComboBox>(search, "SearchField").SelectedValue = "22";
                Host.control<Button>(search, "btnSearch").PerformClick();
                DataGridView results = Host.control<DataGridView>(search, "dataGridView");
                Assert.Equal(new[] { "Beta GmbH" }, results.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["customerName"].Value));

                Host.control<ComboBox>(search, "SearchObject").SelectedValue = "3";
                Host.control<ComboBox>(search, "SearchField").SelectedValue = "31";
                Host.control<TextBox>(search, "SearchTerm").Text = "website";
                Host.control<Button>(search, "btnSearch").PerformClick();
                Assert.Equal("Alpha Website", results.Rows[0].Cells["projectName"].Value);
                // Setting the current cell is what chooses the row to store the mail with.
                results.CurrentCell = results.Rows[0].Cells["projectName"];
                Host.control<Button>(search, "btnSynchronize").PerformClick();
                Assert.Contains("Project: Alpha Website", dialogs.messages.Last());
            }
            XmlElement stored = activities().Single();
            // The chosen project's customer is stored with it.
            Assert.Equal("c1", stored.GetAttribute("customerId"));
            Assert.Equal("p1", stored.GetAttribute("projectId"));
            Assert.Equal("news@nowhere.example", stored.GetAttribute("from"));
            // The window closes after storing.
            Assert.DoesNotContain(search, Application.OpenForms.OfType<CalraRelSearchForm>());
        }

        [Fact]
        public void toDoWindowLoadsResourcesNarrowsContactsAndSaves()
        {
            MailItem mail = host.mail("karl.kunde@alpha.example", "Call back");
            host.press("CalraRelToDoMenu", host.select(meeting(), mail).Selection);
            CalraRelToDoForm toDo = Host.open<CalraRelToDoForm>();
            TextBox subject = Host.control<TextBox>(toDo, "subject");
            Assert.Equal("Call back", subject.Text);
            Assert.Equal("Call back - text", Host.control<TextBox>(toDo, "description").Text);
            // The supplier box is shown for this mail.
            Assert.True(Host.control<ComboBox>(toDo, "calraRelSupplier").Visible);

            // a start at or after the end moves the end behind it; an end at or before the start moves the start
            DateTimePicker startDate = Host.control<DateTimePicker>(toDo, "dtpStartDate"), startTime = Host.control<DateTimePicker>(toDo, "dtpStartTime");
            DateTimePicker endDate = Host.control<DateTimePicker>(toDo, "dtpEndDate"), endTime = Host.control<DateTimePicker>(toDo, "dtpEndTime");
            // Worked example: start 8:00, end 9:00; moving the start to 10:00 pushes the end to
            // 10:15, then moving the end to 9:30 pulls the start to 9:15. The time pickers write
            // into the date pickers' values, which the asserts read.
            startTime.Value = startTime.Value.Date.AddHours(8);
            endTime.Value = endTime.Value.Date.AddHours(9);
            startTime.Value = startTime.Value.Date.AddHours(10);
            Assert.Equal(new TimeSpan(10, 0, 0), startDate.Value.TimeOfDay);
            Assert.Equal(startDate.Value.AddMinutes(15), endDate.Value);
            endTime.Value = endTime.Value.Date.AddHours(9).AddMinutes(30);
            Assert.Equal(new TimeSpan(9, 30, 0), endDate.Value.TimeOfDay);
            Assert.Equal(endDate.Value.AddMinutes(-15), startDate.Value);

            // Loads the lists from the CRM; the reminder box then has three entries.
            Host.control<Button>(toDo, "btnLoad").PerformClick();
            CheckedComboBox reminder = Host.control<CheckedComboBox>(toDo, "calraRelReminder");
            Assert.Equal(3, reminder.Items.Count);
            ComboBox customer = Host.control<ComboBox>(toDo, "calraRelCustomer");
            ComboBox contact = Host.control<ComboBox>(toDo, "calraRelCustomerContact");
            // Choosing a customer narrows the contacts to "--" plus that customer's one contact
            // and enables the box.
            customer.SelectedIndex = customer.Items.Cast<CalraRelItemChildObject>().ToList().FindIndex(c => c.value == "c2");
            Assert.Equal(new[] { "--", "Udo Ulm" }, contact.Items.Cast<CalraRelItemChildObject>().Select(c => c.name));
            Assert.True(contact.Enabled);
            ComboBox project = Host.control<ComboBox>(toDo, "calraRelProject");
            // Choosing a project lists its tasks after "--".
            project.SelectedIndex = project.Items.Cast<CalraRelItemChildObject>().ToList().FindIndex(c => c.value == "p1");
            Assert.Equal(new[] { "--", "Design", "Programming" }, Host.control<ComboBox>(toDo, "calraRelTask").Items.Cast<CalraRelItemChildObject>().Select(c => c.name));
            // Index 1 is the first real contact, after "--".
            contact.SelectedIndex = 1;

            using (Dialogs dialogs = new Dialogs())
            {
                // An empty subject only shows a message and stores no to-do.
                subject.Text = "";
                Host.control<Button>(toDo, "btnSend").PerformClick();
                Assert.Equal("Please fill in the subject.", dialogs.messages.Single());
                Assert.Empty(host.crm().SelectNodes("/crm/todos/todo"));
                subject.Text = "Call Udo back";
                Host.control<Button>(toDo, "btnSend").PerformClick();
                // Still one message: a send that succeeds adds none.
                Assert.Single(dialogs.messages);
            }
            XmlElement stored = (XmlElement)host.crm().SelectSingleNode("/crm/todos/todo");
            Assert.Equal("Call Udo back", stored.GetAttribute("subject"));
            Assert.Equal("c2", stored.GetAttribute("customer"));
            Assert.Equal("k3", stored.GetAttribute("customerEmployee"));
            Assert.Equal("p1", stored.GetAttribute("project"));
            // "-1" as no reminder entry was checked.
            Assert.Equal("-1", stored.GetAttribute("notification"));
            Assert.DoesNotContain(toDo, Application.OpenForms.OfType<CalraRelToDoForm>());
            // Reads CheckedComboBox's private list control to show that closing the window
            // disposes it.
            Assert.True(((Control)typeof(CheckedComboBox).GetField("list", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(reminder)).IsDisposed);
        }
    }
}
