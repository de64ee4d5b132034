// Stand-in for the CalraRel CRM server: the calendar part (appointmentData and status).
// A CRM appointment is linked to Outlook by its outlookid; "changed" and "deleted" mark what the
// CRM's side did since the last sync (set them by hand in the data file); "olmodified" is Outlook's
// lastModificationTime at the last sync ("" until the next sync takes it as the baseline).
using System;
using System.Linq;
using System.Xml;

namespace CrmServer
{
    internal static class CalendarSync
    {
        private static readonly string[] crmOnly = { "calendar", "outlookid", "outlookCalendar", "olmodified", "changed", "deleted" };
        private static readonly string[] recurrenceTypes = { "olRecursDaily", "olRecursWeekly", "olRecursMonthly", "olRecursMonthNth", "", "olRecursYearly", "olRecursYearNth" };
        private static readonly string[] weekDays = { "olMonday", "olTuesday", "olWednesday", "olThursday", "olFriday", "olSaturday", "olSunday" };

        public static bool appointmentData(XmlDocument data, XmlElement request, XmlElement answer)
        {
            XmlElement filter = (XmlElement)request.SelectSingleNode("filterData");
            string calendar = filter.GetAttribute("calrarelCalender");
            string syncType = filter.GetAttribute("syncType");
            string resolve = filter.GetAttribute("resolveconflict");
            bool toCrm = syncType != "3", toOutlook = syncType != "2";
            XmlElement appointments = (XmlElement)data.SelectSingleNode("/crm/appointments");
            XmlElement delete = Program.add(answer, "delete"), added = Program.add(answer, "add");
            XmlElement change = Program.add(answer, "change"), conflicts = Program.add(answer, "conflicts");
            int stored = 0, updated = 0;

            foreach (XmlElement termin in request.SelectNodes("data/termin"))
            {
                string id = termin.GetAttribute("id");
                XmlElement appointment = appointments.ChildNodes.OfType<XmlElement>().FirstOrDefault(a => a.GetAttribute("outlookid") == id);
                if (appointment == null)
                {
                    if (toCrm)
                    {
                        appointment = Program.add(appointments, "appointment", "timoid", "T" + Guid.NewGuid().ToString("N").Substring(0, 8), "type", "1",
                            "calendar", calendar, "outlookid", id, "outlookCalendar", filter.GetAttribute("outlookCalender"));
                        takeOutlook(appointment, termin);
                        stored++;
                    }
                    continue;
                }
                if (appointment.GetAttribute("deleted") == "true")
                {
                    continue;
                }
                appointment.SetAttribute("outlookCalendar", filter.GetAttribute("outlookCalender"));
                string olmodified = appointment.GetAttribute("olmodified");
                bool outlookChanged = olmodified != "" && olmodified != termin.GetAttribute("lastModificationTime");
                bool crmChanged = appointment.GetAttribute("changed") == "true";
                if (crmChanged && outlookChanged)
                {
                    if (resolve == "2")
                    {
                        takeOutlook(appointment, termin);
                        updated++;
                    }
                    else if (resolve == "3")
                    {
                        change.AppendChild(toTermin(appointment, "termin", answer.OwnerDocument));
                    }
                    else if (resolve == "4")
                    {
                        XmlElement conflict = Program.add(conflicts, "conflict");
                        conflict.AppendChild(toTermin(appointment, "calrarel", answer.OwnerDocument));
                        Program.add(conflict, "outlook", "id", id);
                    }
                }
                else if (crmChanged)
                {
                    if (toOutlook)
                    {
                        change.AppendChild(toTermin(appointment, "termin", answer.OwnerDocument));
                    }
                }
                else if (outlookChanged && toCrm)
                {
                    takeOutlook(appointment, termin);
                    updated++;
                }
                else if (olmodified == "")
                {
                    appointment.SetAttribute("olmodified", termin.GetAttribute("lastModificationTime"));
                }
            }

            if (toOutlook && filter.GetAttribute("onlySelectedAppointments") != "true")
            {
                DateTime? start = Program.parseDate(filter.GetAttribute("start"), "dd.MM.yyyy");
                DateTime? ende = Program.parseDate(filter.GetAttribute("ende"), "dd.MM.yyyy");
                foreach (XmlElement appointment in appointments.ChildNodes.OfType<XmlElement>().Where(a => a.GetAttribute("calendar") == calendar).ToList())
                {
                    if (appointment.GetAttribute("deleted") == "true")
                    {
                        if (appointment.GetAttribute("outlookid") != "")
                        {
                            Program.add(delete, "termin", "id", appointment.GetAttribute("outlookid"));
                        }
                        appointments.RemoveChild(appointment);
                    }
                    else if (appointment.GetAttribute("outlookid") == "" && inRange(appointment, start, ende))
                    {
                        added.AppendChild(toTermin(appointment, "termin", answer.OwnerDocument));
                    }
                }
            }
            appointments.SetAttribute("lastStored", stored.ToString());
            appointments.SetAttribute("lastUpdated", updated.ToString());
            answer.SetAttribute("success", "true");
            return true;
        }

        public static bool status(XmlDocument data, XmlElement request, XmlElement answer)
        {
            XmlElement appointments = (XmlElement)data.SelectSingleNode("/crm/appointments");
            string outlookCalendar = ((XmlElement)request.SelectSingleNode("filterData")).GetAttribute("outlookCalender");
            int added = 0, changed = 0, conflicts = 0;
            foreach (XmlElement termin in request.SelectNodes("added/termin | changed/termin"))
            {
                XmlElement appointment = appointments.ChildNodes.OfType<XmlElement>().FirstOrDefault(a => a.GetAttribute("timoid") == termin.GetAttribute("timoid"));
                if (appointment != null)
                {
                    appointment.SetAttribute("outlookid", termin.GetAttribute("outlookid"));
                    appointment.SetAttribute("changed", "false");
                    appointment.SetAttribute("olmodified", "");
                    if (termin.ParentNode.Name == "added")
                    {
                        appointment.SetAttribute("outlookCalendar", outlookCalendar);
                        added++;
                    }
                    else
                    {
                        changed++;
                    }
                }
            }
            foreach (XmlElement conflict in request.SelectNodes("conflicts/conflict"))
            {
                string id = ((XmlElement)conflict.SelectSingleNode("calrarel")).GetAttribute("outlookid");
                XmlElement appointment = appointments.ChildNodes.OfType<XmlElement>().FirstOrDefault(a => a.GetAttribute("outlookid") == id);
                if (appointment != null)
                {
                    takeOutlook(appointment, (XmlElement)conflict.SelectSingleNode("termin"));
                    conflicts++;
                }
            }
            answer.SetAttribute("success", "true");
            answer.SetAttribute("msg", "CalraRel calendar synchronized: " + appointments.GetAttribute("lastStored") + " stored and "
                + appointments.GetAttribute("lastUpdated") + " updated from Outlook, " + added + " added to and " + changed
                + " changed in Outlook, " + conflicts + " conflicts resolved with Outlook's version.");
            return true;
        }

        private static bool inRange(XmlElement appointment, DateTime? start, DateTime? ende)
        {
            DateTime first = Program.parseDate(appointment.GetAttribute("start"), "dd.MM.yyyy HH:mm:ss") ?? DateTime.MinValue;
            DateTime last = first;
            XmlElement pattern = (XmlElement)appointment.SelectSingleNode("pattern");
            if (appointment.GetAttribute("recurring") == "true" && pattern != null)
            {
                last = Program.parseDate(pattern.GetAttribute("patternenddate"), "dd.MM.yyyy HH:mm:ss") ?? DateTime.MaxValue;
            }
            return (start == null || last.Date >= start.Value) && (ende == null || first.Date <= ende.Value);
        }

        /// <summary>A CRM appointment as the add-in reads it (add, change, conflict), with its Outlook id.</summary>
        private static XmlElement toTermin(XmlElement appointment, string name, XmlDocument doc)
        {
            XmlElement termin = doc.CreateElement(name);
            foreach (XmlAttribute attribute in appointment.Attributes)
            {
                if (!crmOnly.Contains(attribute.Name))
                {
                    termin.SetAttribute(attribute.Name, attribute.Value);
                }
            }
            termin.SetAttribute("id", appointment.GetAttribute("outlookid"));
            foreach (XmlNode child in appointment.ChildNodes)
            {
                termin.AppendChild(doc.ImportNode(child, true));
            }
            foreach (XmlElement occurrence in termin.SelectNodes("pattern/exception/termin"))
            {
                occurrence.SetAttribute("id", termin.GetAttribute("id"));
                occurrence.SetAttribute("timoid", termin.GetAttribute("timoid"));
                occurrence.SetAttribute("type", termin.GetAttribute("type"));
            }
            return termin;
        }

        /// <summary>Takes Outlook's version of an appointment into the CRM; Outlook's recurrence names become the CRM's numbers.</summary>
        private static void takeOutlook(XmlElement appointment, XmlElement termin)
        {
            copyTermin(appointment, termin);
            appointment.SetAttribute("changed", "false");
            appointment.SetAttribute("olmodified", termin.GetAttribute("lastModificationTime"));
            foreach (XmlNode child in appointment.SelectNodes("reminder | pattern"))
            {
                appointment.RemoveChild(child);
            }
            XmlElement reminder = (XmlElement)termin.SelectSingleNode("reminder");
            if (reminder != null)
            {
                Program.add(appointment, "reminder", "minutesbeforestart", reminder.GetAttribute("minutesbeforestart"));
            }
            XmlElement outlookPattern = (XmlElement)termin.SelectSingleNode("pattern");
            if (termin.GetAttribute("recurring") == "true" && outlookPattern != null)
            {
                string mask = string.Concat(outlookPattern.GetAttribute("dayofweekmask").Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(day => Array.IndexOf(weekDays, day)).Where(day => day >= 0).OrderBy(day => day));
                XmlElement pattern = Program.add(appointment, "pattern",
                    "reccurrencetype", Array.IndexOf(recurrenceTypes, outlookPattern.GetAttribute("reccurrencetype")).ToString(),
                    "interval", outlookPattern.GetAttribute("interval"), "dayofweekmask", mask,
                    "dayofmonth", outlookPattern.GetAttribute("dayofmonth"), "monthofyear", outlookPattern.GetAttribute("monthofyear"),
                    "instance", outlookPattern.GetAttribute("instance"), "patternstartdate", outlookPattern.GetAttribute("patternstartdate"));
                if (!"True".Equals(outlookPattern.GetAttribute("noenddate"), StringComparison.OrdinalIgnoreCase))
                {
                    pattern.SetAttribute("patternenddate", outlookPattern.GetAttribute("patternenddate"));
                }
                foreach (XmlElement exception in outlookPattern.SelectNodes("exceptions"))
                {
                    XmlElement kept = Program.add(pattern, "exception", "originaldate", exception.GetAttribute("originaldate"),
                        "deleted", exception.GetAttribute("deleted").ToLowerInvariant());
                    XmlElement occurrence = (XmlElement)exception.SelectSingleNode("termin");
                    if (occurrence != null)
                    {
                        copyTermin(Program.add(kept, "termin"), occurrence);
                    }
                }
            }
        }

        private static void copyTermin(XmlElement target, XmlElement termin)
        {
            foreach (string name in new[] { "subject", "start", "end", "allday", "location", "body", "duration", "recurring" })
            {
                target.SetAttribute(name, termin.GetAttribute(name));
            }
            target.SetAttribute("private", termin.GetAttribute("sensitivity") == "olPrivate" ? "true" : "false");
            target.SetAttribute("importance", termin.GetAttribute("importance") == "olImportanceHigh" ? "true" : "false");
        }
    }
}
