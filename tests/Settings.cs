using System.Configuration;

namespace BrariNor.Tests
{
    /// <summary>Test helper: writes one appSettings value of the test run's config file.</summary>
    static class Settings
    {
        public static void set(string key, string value)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings[key].Value = value;
            config.Save(ConfigurationSaveMode.Modified);
        }
    }
}
