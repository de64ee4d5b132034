/*
 * Drives the settings window end to end through the Host fixture. A ribbon press opens it and the
 * fields show the stored values. Three connection tests are checked by the messages they raise,
 * then the calendar list is reloaded from the server and a choice is saved. The result is read
 * back from both the exe config and the ini file. The finally block closes the windows and
 * restores the calendar settings the first assertions expect.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using BrariNor.control;
using BrariNor.model;
using BrariNor.view;
using Xunit;

namespace BrariNor.Tests
{
    [Collection("BrariNor")]
    public class SettingsTests
    {
        private readonly Host host;

        public SettingsTests(Host host)
        {
            this.host = host;
        }

        [Fact]
        public void settingsWindowShowsTestsReloadsAndSaves()
        {
            // The category is added before the window opens so its combo box lists it.
            host.outlook.Session.Categories.Add("Customer visit");
            host.press("CalraRelSetting", host.outlook.ActiveExplorer());
            BrariNorSettingsView settings = Host.open<BrariNorSettingsView>();
            try
            {
                TextBox password = Host.control<TextBox>(settings, "password");
                // The window shows the stored password already decrypted.
                Assert.Equal("geheim", password.Text);
                Assert.Equal("Team calendar", Host.control<ComboBox>(settings, "CalraRelCalendar").Text);
                Assert.Contains(Host.control<ComboBox>(settings, "selectedCalender").Items.Cast<CalraRelItemObject>(), c => c.name == "\\Outlook\\Calendar");
                Assert.Contains(Host.control<ComboBox>(settings, "appointmentCategory").Items.Cast<CalraRelItemObject>(), c => c.value == "Customer visit");

                // Dialogs collects the message texts shown while it is open, in the order asserted
                // below: wrong password, empty answer, then correct password.
                using (Dialogs dialogs = new Dialogs())
                {
                    password.Text = "falsch";
                    Host.control<Button>(settings, "TestConnection").PerformClick();
                    // a server whose answer is empty: an error, no crash
                    TextBox url = Host.control<TextBox>(settings, "serverUrl");
                    string crmUrl = url.Text;
                    url.Text = Host.server("", new List<string>());
                    Host.control<Button>(settings, "TestConnection").PerformClick();
                    // The original URL and password go back before the third click so that one
                    // succeeds.
                    url.Text = crmUrl;
                    password.Text = "geheim";
                    Host.control<Button>(settings, "TestConnection").PerformClick();
                    Assert.Equal(new[] { "Login failed: company, user or password is wrong.", "Error: Root element is missing.", "The connection to CalraRel works." }, dialogs.messages);
                }

                Host.control<TabControl>(settings, "syncSettings").SelectedIndex = 1;
                Host.control<Button>(settings, "reload").PerformClick();
                ComboBox crmCalendars = Host.control<ComboBox>(settings, "CalraRelCalendar");
                Assert.Equal(new[] { "Team calendar", "Anna's calendar" }, crmCalendars.Items.Cast<CalraRelItemObject>().Select(c => c.name));
                // Picking the second server calendar is what makes the saved id 2 and the saved
                // name the second entry.
                crmCalendars.SelectedIndex = 1;
                TextBox diff = Host.control<TextBox>(settings, "color4Diff");
                diff.BackColor = System.Drawing.Color.Blue;
                // Reset puts the difference colour back to red, which the ini file stores as its
                // ARGB integer.
                Host.control<Button>(settings, "colorReset").PerformClick();
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), diff.BackColor.ToArgb());
                Host.control<Button>(settings, "settingSave").PerformClick();

                var saved = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings;
                Assert.Equal("2", saved["timocalendar"].Value);
                Assert.Equal("Anna's calendar", saved["timocalendarName"].Value);
                // The stored value is Base64 of DPAPI output with the key's UTF-8 bytes as
                // entropy, so only the same Windows user can turn it back.
                Assert.NotEqual("geheim", saved["password"].Value);
                Assert.Equal("geheim", Encrypt.DecryptString(saved["password"].Value, "<encryption-key>"));
                // held by the user's data protection, not by the key in the code alone
                Assert.Equal("geheim", Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(saved["password"].Value), Encoding.UTF8.GetBytes("<encryption-key>"), DataProtectionScope.CurrentUser)));
                // settingsFile holds a path relative to the roaming application data folder.
                IniFile ini = new IniFile(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), saved["settingsFile"].Value));
                Assert.Equal("2", ini.Read("timocalendar", "settings"));
                Assert.Equal(System.Drawing.Color.Red.ToArgb().ToString(), ini.Read("diffcolor", "settings"));
            }
            finally
            {
                Host.closeAll();
                Settings.set("timocalendar", "1");
                Settings.set("timocalendarName", "Team calendar");
            }
        }
    }
}
