using System;
using System.Configuration;
using System.Reflection;
using Microsoft.Office.Interop.Outlook;

namespace BrariNor.model
{
    /// <summary>
    /// Filter einer Kalender-Synchronisation. Outlook-Kalender, Sync-Art, Kategorie, Terminart und
    /// Konfliktlösung kommen aus den Einstellungen, die Version aus der Assembly.
    /// </summary>
    public class CalraRelCalendarFilter
    {
        public string mTimeInterval;
        public string mCalraRelKalenderId;
        public string mOutlookKalenderId;
        public bool mUseStart;
        public bool mUseEnde;
        public DateTime mStart;
        public DateTime mEnde;
        public bool mOnlySelected;
        public string mPrivate;
        public string resolveconflict;
        public string syncType;
        public string appointmentCategory;
        public string assemblyVersion;

        public CalraRelCalendarFilter()
        {
            KeyValueConfigurationCollection settings = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings;
            mOutlookKalenderId = settings["selectedCalender"]?.Value;
            syncType = settings["syncType"]?.Value;
            appointmentCategory = settings["appointmentcategory"]?.Value;
            mPrivate = settings["appointmentType"]?.Value;
            resolveconflict = settings["resolveconflict"]?.Value;
            assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Ob der Outlook-Termin zur Terminart passt ("2" nur private, "3" keine privaten, sonst alle).
        /// Ohne Outlook-Termin (Konflikt ohne Outlook-Seite) immer true.
        /// </summary>
        public bool match(AppointmentItem item)
        {
            if (item == null)
            {
                return true;
            }
            bool isPrivate = item.Sensitivity == OlSensitivity.olPrivate;
            switch (mPrivate)
            {
                case "2":
                    return isPrivate;
                case "3":
                    return !isPrivate;
                default:
                    return true;
            }
        }
    }
}
