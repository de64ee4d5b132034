/*
 * Checks through the shared Host fixture that the started add-in merged its config into the ini
 * file, that each callback named in the ribbon XML exists on the ribbon object, and that each
 * button yields a label and an image. A second test checks that an ini value wins over the config
 * value when createIniFile merges the two.
 */
using System.Drawing;
using System.IO;
using System.Xml;
using Microsoft.Office.Core;
using Xunit;

namespace BrariNor.Tests
{
    /// <summary>
    /// Tests in one xUnit collection share the Host instance and never run in parallel, which
    /// matters because they change the same config and ini file.
    /// </summary>
    [Collection("BrariNor")]
    public class RibbonTests
    {
        private readonly Host host;

        public RibbonTests(Host host)
        {
            this.host = host;
        }

        [Fact]
        public void startedAddInGivesRibbonWhoseCallbacksExistWithLabelsFromResources()
        {
            // Startup merged the settings into the ini file
            string ini = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "BrariNor/settings.ini");
            Assert.Contains("url=" + System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None).AppSettings.Settings["url"].Value, File.ReadAllText(ini));

            int buttons = 0;
            // The XPath union collects attribute nodes whose values are method names; GetMethod by
            // name alone also fails the test if a callback is overloaded.
            foreach (XmlAttribute callback in host.customUI.SelectNodes("//@onLoad | //@onAction | //@getLabel | //@getImage"))
            {
                Assert.True(host.ribbon.GetType().GetMethod(callback.Value) != null, "missing callback " + callback.Value);
            }
            // local-name() matches buttons whatever namespace the customUI document declares.
            foreach (XmlElement button in host.customUI.SelectNodes("//*[local-name()='button']"))
            {
                HostRibbonControl control = new HostRibbonControl(button.GetAttribute("id"), null);
                Assert.False(string.IsNullOrEmpty((string)Example.Program.callback(host.ribbon, button.GetAttribute("getLabel"), control)));
                Assert.IsAssignableFrom<Image>(Example.Program.callback(host.ribbon, button.GetAttribute("getImage"), control));
                buttons++;
            }
            // The count is exact, so adding or removing a ribbon button means changing it here.
            Assert.Equal(12, buttons);
            // These label callbacks receive a null control, so they must not read it.
            Assert.Equal("Send to CRM", Example.Program.callback(host.ribbon, "GetLabel4CalraRelAutoSync", null));
            Assert.Equal("Create CalraRel ToDo", Example.Program.callback(host.ribbon, "GetLabel4CalraRelToDoMenuSync", null));
        }

        [Fact]
        public void iniFileIsPreferredOverTheConfig()
        {
            string ini = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "BrariNor/settings.ini");
            BrariNor.control.IniFile file = new BrariNor.control.IniFile(ini);
            file.Write("timeinterval", "7", "settings");
            string old = Settings.set("timeinterval", "2");
            try
            {
                // With 7 in the ini file and 2 in the config, the config is expected to read 7
                // afterwards.
                Globals.CalraRelAddIn.appSync.createIniFile();
                Assert.Equal("7", System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None).AppSettings.Settings["timeinterval"].Value);
            }
            finally
            {
                file.Write("timeinterval", old, "settings");
                Settings.set("timeinterval", old);
            }
        }
    }
}
