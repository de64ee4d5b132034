/*
 * Lists Outlook calendar folders for selection, resolves a stored folder id back to a folder, and
 * converts a string of day digits into Outlook's day-of-week flags. getCalendars walks the default
 * calendar of each store that is not a public-folder store, recursing through GetFolders, and
 * binds the collected items to a ComboBox. A store that throws is logged and skipped, and the walk
 * goes on with the next store.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;
using BrariNor.model;
using log4net;
using Microsoft.Win32;
using System.Reflection;

namespace BrariNor.control
{
    class CalraRelRegistryHelper
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Replaces the combo box's data source with a new BindingSource over the collected list.
        /// Item order follows the order of the stores and the subfolders-first walk in GetFolders.
        /// </summary>
        public static void getCalendars(ComboBox combox)
        {
            BindingSource source = new BindingSource();
            List<CalraRelItemObject> calendarList = new List<CalraRelItemObject>();

            NameSpace nameSpace = Globals.CalraRelAddIn.Application.Session;
            Stores stores = nameSpace.Stores;
            foreach (Store store in stores)
            {
                try

                {
                    // Public-folder stores are skipped before GetDefaultFolder is called on them.
                    if (store.ExchangeStoreType == OlExchangeStoreType.olExchangePublicFolder)
                    {
                        log.Info($"Store skipped because it is olExchangePublicFolder: {store.DisplayName}");
                        continue;
                    }


                    MAPIFolder root = store.GetDefaultFolder(OlDefaultFolders.olFolderCalendar);
                    GetFolders(root, calendarList);
                }
                catch (System.Exception e)
                {
                    log.Error("CalraRelRegistryHelper - getCalendars - Store Name: " + store.DisplayName);
                    log.Error("ERROR CalraRelRegistryHelper - getCalendars - Store ExchangeStoreType: " + store.ExchangeStoreType);
                    log.Error("ERROR CalraRelRegistryHelper - getCalendars - Store File Path: " + store.FilePath);
                    log.Error("ERROR CalraRelRegistryHelper - getCalendars - Exception:", e);
                }


               
            }
            source.DataSource = calendarList;
            combox.DataSource = source;
        }
        // Traversing the folders recursively

        private static void GetFolders(MAPIFolder folder, List<CalraRelItemObject> itemList)
        {
            // Getting Entry ID and Full Folder path
            if (folder != null)
            {
                // Subfolders are recursed into before the Add below, so the list is built
                // child-first. For example, a calendar with a child Team gives Team first and then
                // the calendar. Each item is built from EntryID and FullFolderPath, and a null
                // folder adds nothing.
                if (folder.Folders != null && folder.Folders.Count > 0)
                {
                    foreach (MAPIFolder subFolder in folder.Folders)
                    {
                        GetFolders(subFolder, itemList);
                    }
                }
                itemList.Add(new CalraRelItemObject(folder.EntryID, folder.FullFolderPath));
            }
        }


        /// <summary>
        /// When the lookup by entry id throws, for example for a stale or empty id, or returns
        /// null, the failure is logged. The namespace's default calendar is then returned instead.
        /// </summary>
        public static MAPIFolder getCalendar(NameSpace olNameSpace, String calendarId)
        {
            MAPIFolder calendar = null;
            try
            {
                calendar = olNameSpace.GetFolderFromID(calendarId);
            }
            catch (System.Exception e)
            {
                log.Error("CalraRelRegistryHelper - getCalendar - Calendar not found: " + calendarId, e);
            }
            if (calendar == null)
            {
                calendar = olNameSpace.GetDefaultFolder(OlDefaultFolders.olFolderCalendar);
            }

            return calendar;
        }


        /// <summary>
        /// Each character from '0' to '6' adds one day; any other character is ignored, and
        /// repeated days change nothing because days are combined with OR. Example: "02" gives
        /// olMonday | olWednesday, and "6" gives olSunday. An empty string, or one without a digit
        /// from 0 to 6, also gives olSunday, the start value. A null value throws on ToCharArray.
        /// </summary>
        public static OlDaysOfWeek toDaysOfWeek(String value)
        {
            var olDaysOfWeekList = new List<OlDaysOfWeek>();
            var charlist = value.ToCharArray();
            for (var i = 0; i < charlist.Length; i++)
            {
                switch (charlist[i].ToString())
                {
                    case "6": //Sunday    
                        olDaysOfWeekList.Add(OlDaysOfWeek.olSunday);
                        break;
                    case "0": //Monday
                        olDaysOfWeekList.Add(OlDaysOfWeek.olMonday);
                        break;
                    case "1": //Tuesday
                        olDaysOfWeekList.Add(OlDaysOfWeek.olTuesday);
                        break;
                    case "2": //Wednesday
                        olDaysOfWeekList.Add(OlDaysOfWeek.olWednesday);
                        break;
                    case "3": //Thursday
                        olDaysOfWeekList.Add(OlDaysOfWeek.olThursday);
                        break;
                    case "4": //Friday
                        olDaysOfWeekList.Add(OlDaysOfWeek.olFriday);
                        break;
                    case "5": //Saturday
                        olDaysOfWeekList.Add(OlDaysOfWeek.olSaturday);
                        break;
                }
            }
            // The start value olSunday is replaced by the first listed day unless that day is
            // Sunday, so Sunday does not appear in results such as "0". From the second day on,
            // values are combined with OR, which keeps Sunday when it came first.
            OlDaysOfWeek olDaysOfWeek = OlDaysOfWeek.olSunday;
            for (var i = 0; i < olDaysOfWeekList.Count; i++)
            {
                OlDaysOfWeek localeDaysOfWeek = olDaysOfWeekList[i];
                if (i > 0)
                {
                    olDaysOfWeek = olDaysOfWeek | localeDaysOfWeek;
                }
                else if (localeDaysOfWeek != OlDaysOfWeek.olSunday)
                {
                    olDaysOfWeek = localeDaysOfWeek;
                }
            }
            return olDaysOfWeek;
        }
    }
}
