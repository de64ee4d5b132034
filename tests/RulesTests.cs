/*
 * Unit checks of the add-in's helpers against settings and Outlook objects. They cover the login
 * XML decrypting the stored password and the ini file keeping sections apart. They also cover the
 * calendar filter choosing items by sensitivity, digit strings becoming weekdays, text made fit
 * for XML, and mails becoming activities with a direction. Settings changed by a test are put back
 * in finally blocks so later tests in the collection see the old values.
 */
using System;
using System.IO;
using BrariNor.control;
using BrariNor.model;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace BrariNor.Tests
{
    [Collection("BrariNor")]
    public class RulesTests
    {
        [Fact]
        public void passwordSavedBySettingsWindowIsSentInClearByLogin()
        {
            // the settings window encrypts with this key; getLoginXML must decrypt with the same one
            string old = Settings.set("password", Encrypt.EncryptString("gehe1m", "<encryption-key>"));
            try
            {
                var login = BrariNorSession.getLoginXML(new System.Xml.XmlDocument());
                Assert.Equal("gehe1m", login.GetAttribute("password"));
                Assert.Equal("", Encrypt.DecryptString(Encrypt.EncryptString("", "<encryption-key>"), "<encryption-key>"));
            }
            finally
            {
                Settings.set("password", old);
            }
        }

        [Fact]
        public void iniFileWritesReadsAndDeletesSections()
        {
            // A fresh folder with a missing sub directory leaves Write to create the whole path.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "sub", "settings.ini");
            IniFile ini = new IniFile(path);
            Assert.False(ini.KeyExists("url", "settings"));
            ini.Write("url", "http://127.0.0.1:1/", "settings");
            ini.Write("user", "anna", "other");
            Assert.True(File.Exists(path));
            // A second IniFile on the same path proves the value reached the disk, not only this
            // instance.
            Assert.Equal("http://127.0.0.1:1/", new IniFile(path).Read("url", "settings"));
            Assert.False(ini.KeyExists("user", "settings"));
            // A missing key reads as an empty string, not null.
            Assert.Equal("", ini.Read("missing", "settings"));
            // Deleting one section leaves the other section's keys in place.
            ini.DeleteSection("settings");
            Assert.False(ini.KeyExists("url", "settings"));
            Assert.Equal("anna", ini.Read("user", "other"));
        }

        [Fact]
        public void calendarFilterTakesSettingsAndMatchesByAppointmentType()
        {
            string calendar = Settings.set("selectedCalender", "CAL1");
            string type = Settings.set("appointmentType", "2");
            string resolve = Settings.set("resolveconflict", "3");
            try
            {
                // The constructor reads the calendar id and conflict setting from the config, so
                // the settings must be written before it runs.
                CalraRelCalendarFilter filter = new CalraRelCalendarFilter();
                Assert.Equal("CAL1", filter.mOutlookKalenderId);
                Assert.Equal("3", filter.resolveconflict);
                Assert.False(string.IsNullOrEmpty(filter.assemblyVersion));

                AppointmentItem privateItem = (AppointmentItem)new Application().Session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar).Items.Add(OlItemType.olAppointmentItem);
                privateItem.Sensitivity = OlSensitivity.olPrivate;
                AppointmentItem normalItem = (AppointmentItem)new Application().Session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar).Items.Add(OlItemType.olAppointmentItem);
                // With appointmentType at 2, a null item and a private item match and a normal
                // item does not; mPrivate 3 turns this round, and mPrivate 1 lets the private item
                // through again.
                Assert.True(filter.match(null));
                Assert.True(filter.match(privateItem));
                Assert.False(filter.match(normalItem));
                filter.mPrivate = "3";
                Assert.False(filter.match(privateItem));
                Assert.True(filter.match(normalItem));
                filter.mPrivate = "1";
                Assert.True(filter.match(privateItem));
            }
            finally
            {
                Settings.set("selectedCalender", calendar);
                Settings.set("appointmentType", type);
                Settings.set("resolveconflict", resolve);
            }
        }

        [Fact]
        public void daysOfWeekFromCrmDigits()
        {
            // Each digit names one day, combined with bitwise or: 0 is Monday, 2 Wednesday, 4
            // Friday, 5 Saturday and 6 Sunday, so "04" gives Monday and Friday.
            Assert.Equal(OlDaysOfWeek.olMonday | OlDaysOfWeek.olFriday, CalraRelRegistryHelper.toDaysOfWeek("04"));
            Assert.Equal(OlDaysOfWeek.olSunday | OlDaysOfWeek.olSaturday, CalraRelRegistryHelper.toDaysOfWeek("65"));
            Assert.Equal(OlDaysOfWeek.olWednesday, CalraRelRegistryHelper.toDaysOfWeek("2"));
        }

        [Fact]
        public void sanitizeReplacesWhatXmlCannotHold()
        {
            // The control character U+0001 and the lone surrogate U+D800 become question marks,
            // while tab, newline and a complete surrogate pair are kept.
            Assert.Equal("a?b\tc\n?\uD83D\uDE00", BrariNorSession.SanitizeForXml("a\u0001b\tc\n\uD800\uD83D\uDE00"));
            Assert.Null(BrariNorSession.SanitizeForXml(null));
        }

        [Fact]
        public void mailBecomesActivityByDirection()
        {
            Application outlook = new Application();
            TimOCRMSync sync = new TimOCRMSync(outlook);
            MailItem received = (MailItem)outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox).Items.Add(OlItemType.olMailItem);
            received.SenderEmailAddress = "kunde@example.org";
            received.SendUsingAccount = new Account("ich@example.org");
            received.ReceivedTime = new DateTime(2026, 3, 4, 5, 6, 7);
            received.Body = "Hallo\u0002";
            // The sender differs from the sending account. The test expects direction "in", the
            // sender as from and the account address as to. It also expects the date written day
            // before month and the body's control character replaced by a question mark.
            TimOCRMActivity activity = sync.mailToCRMActivity(received);
            Assert.Equal("in", activity.direction);
            Assert.Equal("kunde@example.org", activity.from);
            Assert.Equal("ich@example.org", activity.to);
            Assert.Equal("04/03/2026 05:06:07", activity.date);
            Assert.Equal("Hallo?", activity.description);

            MailItem sent = (MailItem)outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox).Items.Add(OlItemType.olMailItem);
            sent.SenderEmailAddress = "ich@example.org";
            sent.SendUsingAccount = new Account("ich@example.org");
            sent.Recipients.Add("a@example.org");
            sent.Recipients.Add("b@example.org");
            // Here sender and account match, so the direction is "out" and to lists every
            // recipient, joined by semicolons in the order they were added.
            activity = sync.mailToCRMActivity(sent);
            Assert.Equal("out", activity.direction);
            Assert.Equal("a@example.org;b@example.org", activity.to);
        }
    }
}
