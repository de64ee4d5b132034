// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook): an in-memory Outlook
// with one store, its folders, mails, appointments (with recurrences) and categories. It holds
// only the members the add-in calls, plus what a host needs to fill it. Not Microsoft's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders { olFolderCalendar = 9, olFolderInbox = 6 }
    public enum OlItemType { olMailItem = 0, olAppointmentItem = 1 }
    public enum OlExchangeStoreType { olPrimaryExchangeMailbox = 0, olExchangePublicFolder = 2, olNotExchange = 3 }
    public enum OlInspectorClose { olSave = 0, olDiscard = 1, olPromptForSave = 2 }
    public enum OlSensitivity { olNormal = 0, olPersonal = 1, olPrivate = 2, olConfidential = 3 }
    public enum OlImportance { olImportanceLow = 0, olImportanceNormal = 1, olImportanceHigh = 2 }
    public enum OlBusyStatus { olFree = 0, olTentative = 1, olBusy = 2, olOutOfOffice = 3 }
    public enum OlMeetingStatus { olNonMeeting = 0, olMeeting = 1, olMeetingReceived = 3, olMeetingCanceled = 5 }
    public enum OlRecurrenceType { olRecursDaily = 0, olRecursWeekly = 1, olRecursMonthly = 2, olRecursMonthNth = 3, olRecursYearly = 5, olRecursYearNth = 6 }

    [Flags]
    public enum OlDaysOfWeek { olSunday = 1, olMonday = 2, olTuesday = 4, olWednesday = 8, olThursday = 16, olFriday = 32, olSaturday = 64 }

    /// <summary>The running Outlook: every Application shares it, as COM hands out the running instance.</summary>
    public class Application
    {
        private static NameSpace running;

        public Application()
        {
            if (running == null)
            {
                running = new NameSpace();
            }
        }

        public NameSpace Session => running;

        public NameSpace GetNamespace(string type) => running;

        public Explorer ActiveExplorer() => running.explorer;
    }

    public class NameSpace
    {
        internal readonly Explorer explorer = new Explorer();
        internal readonly Dictionary<string, object> items = new Dictionary<string, object>();
        internal readonly Dictionary<string, MAPIFolder> folders = new Dictionary<string, MAPIFolder>();
        private readonly Store store;

        internal NameSpace()
        {
            store = new Store(this, "Outlook");
            Stores = new Stores { store };
        }

        public Stores Stores { get; }

        public Categories Categories { get; } = new Categories();

        public object GetItemFromID(string entryIDItem, object entryIDStore = null)
        {
            if (entryIDItem != null && items.TryGetValue(entryIDItem, out object item))
            {
                return item;
            }
            throw new System.Runtime.InteropServices.COMException("The item could not be found: " + entryIDItem);
        }

        public MAPIFolder GetFolderFromID(string entryIDFolder, object entryIDStore = null)
        {
            if (entryIDFolder != null && folders.TryGetValue(entryIDFolder, out MAPIFolder folder))
            {
                return folder;
            }
            throw new System.Runtime.InteropServices.COMException("The folder could not be found: " + entryIDFolder);
        }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType) => store.GetDefaultFolder(folderType);

        internal static string newEntryID() => Guid.NewGuid().ToString("N").ToUpperInvariant();
    }

    public class Stores : List<Store> { }

    public class Store
    {
        private readonly MAPIFolder inbox, calendar;

        internal Store(NameSpace session, string name)
        {
            DisplayName = name;
            FilePath = name + ".pst";
            MAPIFolder root = new MAPIFolder(session, null, name);
            inbox = root.Folders.Add("Inbox");
            calendar = root.Folders.Add("Calendar");
        }

        public string DisplayName { get; }
        public string FilePath { get; }
        /// <summary>
        /// Always olNotExchange in this stub, whereas Outlook reports the store's actual type, such
        /// as a primary Exchange mailbox or a public folder store.
        /// </summary>
        public OlExchangeStoreType ExchangeStoreType => OlExchangeStoreType.olNotExchange;

        /// <summary>
        /// Only the calendar is told apart here: any other folder type gives the inbox, unlike
        /// Outlook, which returns the store's own folder of that type.
        /// </summary>
        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType) =>
            folderType == OlDefaultFolders.olFolderCalendar ? calendar : inbox;
    }

    public class MAPIFolder
    {
        internal readonly NameSpace session;
        private readonly MAPIFolder parent;

        internal MAPIFolder(NameSpace session, MAPIFolder parent, string name)
        {
            this.session = session;
            this.parent = parent;
            Name = name;
            EntryID = NameSpace.newEntryID();
            Folders = new Folders(this);
            Items = new Items(this);
            session.folders[EntryID] = this;
        }

        public string Name { get; }
        public string EntryID { get; }
        public string FullFolderPath => (parent == null ? "\\" : parent.FullFolderPath + "\\") + Name;
        public Folders Folders { get; }
        public Items Items { get; }
    }

    public class Folders : IEnumerable
    {
        private readonly MAPIFolder owner;
        private readonly List<MAPIFolder> list = new List<MAPIFolder>();

        internal Folders(MAPIFolder owner) { this.owner = owner; }

        public int Count => list.Count;

        public MAPIFolder Add(string name, object type = null)
        {
            MAPIFolder folder = new MAPIFolder(owner.session, owner, name);
            list.Add(folder);
            return folder;
        }

        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public class Items : IEnumerable
    {
        private readonly MAPIFolder folder;
        internal readonly List<object> list;

        internal Items(MAPIFolder folder) : this(folder, new List<object>()) { }

        private Items(MAPIFolder folder, List<object> list)
        {
            this.folder = folder;
            this.list = list;
        }

        public int Count => list.Count;

        /// <summary>A new, unsaved item of this folder; Save puts it into the folder.</summary>
        public object Add(object type = null)
        {
            if (type is OlItemType itemType && itemType == OlItemType.olMailItem)
            {
                return new MailItem(folder);
            }
            return new AppointmentItem(folder);
        }

        /// <summary>The items matching a filter like "[Start]>='g-date' AND [End]<='g-date'".</summary>
        public Items Restrict(string filter)
        {
            IEnumerable<object> result = list;
            foreach (Match condition in Regex.Matches(filter, @"\[(\w+)\]\s*(>=|<=|<>|>|<|=)\s*'([^']*)'"))
            {
                string property = condition.Groups[1].Value, op = condition.Groups[2].Value;
                DateTime value = DateTime.Parse(condition.Groups[3].Value, CultureInfo.CurrentCulture);
                result = result.Where(item =>
                {
                    object found = item.GetType().GetProperty(property)?.GetValue(item);
                    if (!(found is DateTime date))
                    {
                        return false;
                    }
                    int compared = date.CompareTo(value);
                    switch (op)
                    {
                        case ">=": return compared >= 0;
                        case "<=": return compared <= 0;
                        case ">": return compared > 0;
                        case "<": return compared < 0;
                        case "<>": return compared != 0;
                        default: return compared == 0;
                    }
                }).ToList();
            }
            return new Items(folder, result.ToList());
        }

        public IEnumerator GetEnumerator() => list.ToList().GetEnumerator();
    }

    public class Categories : IEnumerable
    {
        private readonly List<Category> list = new List<Category>();

        public Category Add(string name)
        {
            Category category = new Category(name);
            list.Add(category);
            return category;
        }

        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public class Category
    {
        internal Category(string name) { Name = name; }
        public string Name { get; }
    }

    /// <summary>Common part of mails and appointments: the folder they belong to, EntryID, Save and Delete.</summary>
    public abstract class OutlookItem
    {
        protected readonly MAPIFolder folder;

        protected OutlookItem(MAPIFolder folder) { this.folder = folder; }

        public string EntryID { get; protected set; }
        public string Subject { get; set; } = "";
        public string Body { get; set; } = "";
        public DateTime LastModificationTime { get; protected set; } = DateTime.Now;

        public virtual void Save()
        {
            LastModificationTime = DateTime.Now;
            if (EntryID == null)
            {
                EntryID = NameSpace.newEntryID();
                folder.Items.list.Add(this);
                folder.session.items[EntryID] = this;
            }
        }

        /// <summary>
        /// In this stub the item is taken out of its folder and out of the session's ID table
        /// outright, unlike Outlook, which moves a deleted item to the Deleted Items folder.
        /// </summary>
        public virtual void Delete()
        {
            folder.Items.list.Remove(this);
            if (EntryID != null)
            {
                folder.session.items.Remove(EntryID);
            }
        }

        /// <summary>
        /// Only olSave saves here. olPromptForSave discards changes without asking, while Outlook
        /// would ask the user whether to save.
        /// </summary>
        public void Close(OlInspectorClose saveMode)
        {
            if (saveMode == OlInspectorClose.olSave)
            {
                Save();
            }
        }
    }

    public class MailItem : OutlookItem
    {
        internal MailItem(MAPIFolder folder) : base(folder) { }

        public string SenderEmailAddress { get; set; }
        public Account SendUsingAccount { get; set; }
        public Recipients Recipients { get; } = new Recipients();
        public DateTime ReceivedTime { get; set; } = DateTime.Now;
        public Inspector GetInspector => new Inspector(this);
    }

    public class Account
    {
        public Account(string smtpAddress) { SmtpAddress = smtpAddress; }
        public string SmtpAddress { get; }
    }

    public class Recipients : IEnumerable
    {
        private readonly List<Recipient> list = new List<Recipient>();

        public Recipient Add(string name)
        {
            Recipient recipient = new Recipient(name);
            list.Add(recipient);
            return recipient;
        }

        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public class Recipient
    {
        internal Recipient(string address) { Address = address; }
        public string Address { get; }
    }

    public class AppointmentItem : OutlookItem
    {
        private DateTime start = DateTime.Today.AddHours(DateTime.Now.Hour + 1);
        private int duration = 30;
        internal RecurrencePattern pattern;
        internal readonly AppointmentItem master;
        internal readonly DateTime originalDate;

        internal AppointmentItem(MAPIFolder folder) : base(folder) { }

        /// <summary>One occurrence of a recurring appointment.</summary>
        internal AppointmentItem(AppointmentItem master, DateTime originalDate) : base(master.folder)
        {
            this.master = master;
            this.originalDate = originalDate;
            EntryID = master.EntryID;
            Subject = master.Subject;
            Body = master.Body;
            Location = master.Location;
            start = originalDate;
            duration = master.duration;
            AllDayEvent = master.AllDayEvent;
            Sensitivity = master.Sensitivity;
            Importance = master.Importance;
            Categories = master.Categories;
            ReminderSet = master.ReminderSet;
            ReminderMinutesBeforeStart = master.ReminderMinutesBeforeStart;
        }

        public DateTime Start
        {
            get => start;
            set => start = value;
        }

        public DateTime End
        {
            get => start.AddMinutes(duration);
            set => duration = (int)(value - start).TotalMinutes;
        }

        public int Duration
        {
            get => duration;
            set => duration = value;
        }

        public string Location { get; set; } = "";
        public bool AllDayEvent { get; set; }
        public OlSensitivity Sensitivity { get; set; } = OlSensitivity.olNormal;
        public OlImportance Importance { get; set; } = OlImportance.olImportanceNormal;
        public OlBusyStatus BusyStatus { get; set; } = OlBusyStatus.olBusy;
        public OlMeetingStatus MeetingStatus { get; set; } = OlMeetingStatus.olNonMeeting;
        public string Categories { get; set; } = "";
        public bool ReminderSet { get; set; }
        public int ReminderMinutesBeforeStart { get; set; }
        public bool IsRecurring => pattern != null;

        public RecurrencePattern GetRecurrencePattern()
        {
            if (pattern == null)
            {
                pattern = new RecurrencePattern(this);
            }
            return pattern;
        }

        public override void Save()
        {
            if (master != null)
            {
                master.pattern.setException(originalDate, this, false);
                return;
            }
            if (pattern != null)
            {
                DateTime first = pattern.occurrenceStarts().FirstOrDefault();
                if (first != default(DateTime))
                {
                    start = first;
                }
            }
            base.Save();
        }

        public override void Delete()
        {
            if (master != null)
            {
                master.pattern.setException(originalDate, null, true);
                return;
            }
            base.Delete();
        }
    }

    public class RecurrencePattern
    {
        private readonly AppointmentItem master;
        private DateTime patternEndDate = new DateTime(4500, 12, 31);
        private int occurrences;
        internal readonly List<Exception> exceptions = new List<Exception>();

        internal RecurrencePattern(AppointmentItem master)
        {
            this.master = master;
            PatternStartDate = master.Start.Date;
            NoEndDate = true;
        }

        public OlRecurrenceType RecurrenceType { get; set; } = OlRecurrenceType.olRecursWeekly;
        public int Interval { get; set; } = 1;
        public OlDaysOfWeek DayOfWeekMask { get; set; }
        public int DayOfMonth { get; set; }
        public int MonthOfYear { get; set; }
        public int Instance { get; set; }
        public DateTime PatternStartDate { get; set; }
        public bool NoEndDate { get; set; }

        public DateTime PatternEndDate
        {
            get => NoEndDate && occurrences == 0 ? new DateTime(4500, 12, 31) : patternEndDate;
            set
            {
                patternEndDate = value.Date;
                NoEndDate = false;
                occurrences = 0;
            }
        }

        public int Occurrences
        {
            get => occurrences > 0 || NoEndDate ? occurrences : occurrenceStarts().Count();
            set
            {
                occurrences = value;
                NoEndDate = false;
                patternEndDate = occurrenceStarts().LastOrDefault().Date;
            }
        }

        public DateTime StartTime
        {
            get => master.Start;
            set
            {
                int duration = master.Duration;
                master.Start = master.Start.Date + value.TimeOfDay;
                master.Duration = duration;
            }
        }

        public DateTime EndTime
        {
            get => master.End;
            set => master.Duration = (int)(value.TimeOfDay - master.Start.TimeOfDay).TotalMinutes;
        }

        public Exceptions Exceptions => new Exceptions(exceptions);

        public AppointmentItem GetOccurrence(DateTime startDate)
        {
            foreach (DateTime occurrence in occurrenceStarts())
            {
                if (occurrence == startDate || (startDate.TimeOfDay == TimeSpan.Zero && occurrence.Date == startDate.Date))
                {
                    Exception exception = exceptions.FirstOrDefault(e => e.OriginalDate == occurrence);
                    if (exception != null && exception.Deleted)
                    {
                        break;
                    }
                    return exception?.AppointmentItem ?? new AppointmentItem(master, occurrence);
                }
            }
            throw new System.Runtime.InteropServices.COMException("You changed one of the recurrences of this item, and this instance no longer exists.");
        }

        internal void setException(DateTime originalDate, AppointmentItem changed, bool deleted)
        {
            exceptions.RemoveAll(e => e.OriginalDate == originalDate);
            exceptions.Add(new Exception(originalDate, deleted, changed));
        }

        /// <summary>The start of every occurrence from PatternStartDate to the end (at most ten years).</summary>
        internal IEnumerable<DateTime> occurrenceStarts()
        {
            TimeSpan time = master.Start.TimeOfDay;
            DateTime last = occurrences > 0 ? PatternStartDate.AddYears(100) : (NoEndDate ? PatternStartDate.AddYears(10) : patternEndDate);
            int count = 0;
            for (DateTime day = PatternStartDate.Date; day <= last; day = day.AddDays(1))
            {
                if (matches(day))
                {
                    yield return day + time;
                    if (occurrences > 0 && ++count >= occurrences)
                    {
                        yield break;
                    }
                }
            }
        }

        private bool matches(DateTime day)
        {
            DateTime first = PatternStartDate.Date;
            int interval = Math.Max(1, Interval);
            int months = (day.Year - first.Year) * 12 + day.Month - first.Month;
            switch (RecurrenceType)
            {
                case OlRecurrenceType.olRecursDaily:
                    return (day - first).Days % interval == 0;
                case OlRecurrenceType.olRecursWeekly:
                    OlDaysOfWeek mask = DayOfWeekMask != 0 ? DayOfWeekMask : toMask(master.Start.DayOfWeek);
                    DateTime firstWeek = first.AddDays(-(((int)first.DayOfWeek + 6) % 7));
                    int weeks = (day - firstWeek).Days / 7;
                    return weeks % interval == 0 && (mask & toMask(day.DayOfWeek)) != 0;
                case OlRecurrenceType.olRecursMonthly:
                    return months % interval == 0 && day.Day == Math.Min(DayOfMonth, DateTime.DaysInMonth(day.Year, day.Month));
                case OlRecurrenceType.olRecursMonthNth:
                    return months % interval == 0 && isNth(day);
                case OlRecurrenceType.olRecursYearly:
                    return day.Month == MonthOfYear && day.Day == DayOfMonth;
                case OlRecurrenceType.olRecursYearNth:
                    return day.Month == MonthOfYear && isNth(day);
            }
            return false;
        }

        private bool isNth(DateTime day)
        {
            if ((DayOfWeekMask & toMask(day.DayOfWeek)) == 0)
            {
                return false;
            }
            int nth = (day.Day - 1) / 7 + 1;
            return Instance == 5 ? day.AddDays(7).Month != day.Month : nth == Instance;
        }

        private static OlDaysOfWeek toMask(DayOfWeek day) => (OlDaysOfWeek)(1 << (int)day);
    }

    public class Exceptions : IEnumerable
    {
        private readonly List<Exception> list;

        internal Exceptions(List<Exception> list) { this.list = list; }

        public int Count => list.Count;

        public IEnumerator GetEnumerator() => list.ToList().GetEnumerator();
    }

    public class Exception
    {
        internal Exception(DateTime originalDate, bool deleted, AppointmentItem appointmentItem)
        {
            OriginalDate = originalDate;
            Deleted = deleted;
            AppointmentItem = appointmentItem;
        }

        public DateTime OriginalDate { get; }
        public bool Deleted { get; }
        public AppointmentItem AppointmentItem { get; }
    }

    public class Explorer
    {
        public Selection Selection { get; } = new Selection();

        public void AddToSelection(object item) => Selection.list.Add(item);

        public void ClearSelection() => Selection.list.Clear();
    }

    public class Selection : IEnumerable
    {
        internal readonly List<object> list = new List<object>();

        public int Count => list.Count;

        public object this[int index] => list[index - 1];

        public IEnumerator GetEnumerator() => list.ToList().GetEnumerator();
    }

    public class Inspector
    {
        internal Inspector(object currentItem) { CurrentItem = currentItem; }
        public object CurrentItem { get; }
    }
}
