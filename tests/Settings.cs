using System.Configuration;

namespace BrariNor.Tests
{
    /// <summary>Test helper: writes one appSettings value of the test run's config file, giving back the old one.</summary>
    static class Settings
    {
        /// <summary>
        /// The key must already exist, because a missing key gives null and reading Value then
        /// throws.
        /// </summary>
        public static string set(string key, string value)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            string old = config.AppSettings.Settings[key].Value;
            config.AppSettings.Settings[key].Value = value;
            // Saving writes to disk, so code that reopens the config sees the new value.
            config.Save(ConfigurationSaveMode.Modified);
            return old;
        }
    }
}
