using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Office = Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using System.Drawing;
using System.Resources;
using BrariNor.model;
using BrariNor.view;
using System.Reflection;
using log4net;
using System.Xml.Serialization;
using System.IO;

namespace BrariNor.control
{
    /// <summary>
    /// Office finds this ribbon through COM and calls its public callbacks by name from the ribbon
    /// XML, so renaming a method or changing its signature breaks the matching button without any
    /// compile error.
    /// </summary>
    [ComVisible(true)]
    public class CalraRelMail : Office.IRibbonExtensibility
    {
        private Office.IRibbonUI ribbon;
        /// <summary>
        /// Created in Ribbon_Load; every GetLabel callback reads it, so a label requested before
        /// Ribbon_Load would hit a null manager.
        /// </summary>
        private ResourceManager resources;
        /// <summary>
        /// References taken from the add-in in Ribbon_Load, so this ribbon and the add-in work on
        /// the same sync objects and are not given copies of them.
        /// </summary>
        private TimOCRMSync crmSync;
        private CalraRelAppointmentSync appSync;

        /// <summary>
        /// The logger is named after the declaring type, which is looked up by reflection, so its
        /// entries appear under this class's full name.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public CalraRelMail()
        {
            // Loads the log4net settings from the XML configuration when the ribbon object is
            // built, before any handler logs.
            log4net.Config.XmlConfigurator.Configure();
        }

        #region IRibbonExtensibility

        /// <summary>
        /// The same embedded XML is returned whatever ribbonID Office asks for.
        /// </summary>
        public string GetCustomUI(string ribbonID)
        {
            // The name is matched case-insensitively; if no resource matches, null is returned and
            // Office gets no custom UI.
            return GetResourceText("BrariNor.control.CalraRelMail.xml");
        }

        public Bitmap GetImage4CalraRelAutoSync(Office.IRibbonControl control)
        {
            return BrariNor.Properties.Resources.timouploadcrmpng;
        }
        public Bitmap GetImage4CalraRelManuelSync(Office.IRibbonControl control)
        {
            return BrariNor.Properties.Resources.brarinorsearchpng;
        }
        public Bitmap GetImage4CalraRelSetting(Office.IRibbonControl control)
        {
            return BrariNor.Properties.Resources.brarinorsetuppng;
        }

        public Bitmap GetImage4CalraRelCalendar(Office.IRibbonControl control)
        {
            return BrariNor.Properties.Resources.brarinorcalenderpng;
        }

        public Bitmap GetImage4CalraRelToDo(Office.IRibbonControl control)
        {
            return BrariNor.Properties.Resources.brarinor_todo;
        }

        public string GetLabel4CalraRelAutoSyncMenu(Office.IRibbonControl control)
        {
            return resources.GetString("CRMAutoSyncMenu");
        }

        public string GetLabel4CalraRelToDoMenuSync(Office.IRibbonControl control)
        {
            return resources.GetString("UploadToToDo");
        }

        public string GetLabel4CalraRelManuelSyncMenu(Office.IRibbonControl control)
        {
            return resources.GetString("CRMManuelSyncMenu");
        }

        public string GetLabel4CalraRelAddin(Office.IRibbonControl control)
        {
            return resources.GetString("CalrarelAddin");
        }

        public string GetLabel4CalraRelSetting(Office.IRibbonControl control)
        {
            return resources.GetString("SynchSetting");
        }

        public string GetLabel4CalraRelAutoSync(Office.IRibbonControl control)
        {
            return resources.GetString("CRMAutoSync");
        }

        public string GetLabel4CalraRelManuelSync(Office.IRibbonControl control)
        {
            return resources.GetString("CRMManuelSync");
        }
        public string GetLabel4CalraRelCalendar(Office.IRibbonControl control)
        {
            return resources.GetString("CalendarSync");
        }

        /// <summary>
        /// Must run before any label callback or click handler, because it sets the resource
        /// manager and both sync references that they use.
        /// </summary>
        public void Ribbon_Load(Office.IRibbonUI ribbonUI)
        {
            this.ribbon = ribbonUI;
            this.resources = new System.Resources.ResourceManager("BrariNor.Properties.Resources", Assembly.GetExecutingAssembly());
            this.crmSync = Globals.CalraRelAddIn.crmSync;
            this.appSync = Globals.CalraRelAddIn.appSync;
        }

        #endregion

        /// <summary>
        /// Walks the assembly's manifest resource names and returns the full text of the first one
        /// equal to resourceName, ignoring case, or null when none matches.
        /// </summary>
        private static string GetResourceText(string resourceName)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            string[] resourceNames = asm.GetManifestResourceNames();
            for (int i = 0; i < resourceNames.Length; ++i)
            {
                if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // The using block disposes the reader, and the resource stream with it, even
                    // when returning early.
                    using (StreamReader resourceReader = new StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                    {
                        if (resourceReader != null)
                        {
                            return resourceReader.ReadToEnd();
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Explorer-context handler: each selected mail is turned into a CRM activity and sent at
        /// once. Non-mail items such as meetings are skipped by OfType, and an empty selection does
        /// nothing.
        /// </summary>
        public void OnCalraRelAutoSyncClick(Office.IRibbonControl control)
        {
            if (control.Context is Selection)
            {
                Selection selection = control.Context as Selection;
                foreach (MailItem mailItem in selection.OfType<MailItem>())
                {
                    TimOCRMActivity crmActivity = crmSync.mailToCRMActivity(mailItem);
                    crmSync.sendCRMActivityData(crmActivity);
                }
            }
        }

        /// <summary>
        /// Opens one search form per selected mail, so selecting three mails opens three forms,
        /// each with its own activity.
        /// </summary>
        public void OnCalraRelManuelSyncClick(Office.IRibbonControl control)
        {
            if (control.Context is Selection)
            {
                Selection selection = control.Context as Selection;
                foreach (MailItem mailItem in selection.OfType<MailItem>())
                {
                    TimOCRMActivity crmActivity = crmSync.mailToCRMActivity(mailItem);
                    new CalraRelSearchForm(crmSync, crmActivity).Show();
                }
            }
        }

        /// <summary>
        /// Inspector-context handler for the single open item; only mail items are handled, and any
        /// other item type does nothing.
        /// </summary>
        public void OnCalraRelAutoSyncButtonClick(Office.IRibbonControl control)
        {
            Inspector inspector = control.Context as Inspector;
            if (inspector.CurrentItem is MailItem)
            {
                var currenttimomail = inspector.CurrentItem as MailItem;
                // Saves the open mail before it is converted, so the stored item matches what the
                // inspector shows.
                currenttimomail.Save();
                TimOCRMActivity crmActivity = crmSync.mailToCRMActivity(currenttimomail);
                crmSync.sendCRMActivityData(crmActivity);
            }
        }

        /// <summary>
        /// Opens one to-do form per selected mail. Only the body goes through SanitizeForXml; the
        /// subject is passed as it is.
        /// </summary>
        public void OnCalraRelToDoButtonClick(Office.IRibbonControl control)
        {
            if (control.Context is Selection)
            {
                Selection selection = control.Context as Selection;
                foreach (MailItem mailItem in selection.OfType<MailItem>())
                {
                    CalraRelToDoForm calrarelToDoForm = new CalraRelToDoForm(mailItem.Subject, BrariNorSession.SanitizeForXml(mailItem.Body));
                    calrarelToDoForm.Show();
                }
            }
        }

        /// <summary>
        /// Same flow as the inspector auto-sync, but the activity goes to an interactive search
        /// form and is not sent directly.
        /// </summary>
        public void OnCalraRelManuelSyncButtonClick(Office.IRibbonControl control)
        {
            Inspector inspector = control.Context as Inspector;
            if (inspector.CurrentItem is MailItem)
            {
                var currenttimomail = inspector.CurrentItem as MailItem;
                currenttimomail.Save();
                TimOCRMActivity crmActivity = crmSync.mailToCRMActivity(currenttimomail);
                CalraRelSearchForm searchForm = new CalraRelSearchForm(crmSync, crmActivity);
                searchForm.Show();
            }
        }

        /// <summary>
        /// Only this handler catches exceptions. A failure while building or showing the settings
        /// view is logged with its stack and shown to the user instead of reaching Office.
        /// </summary>
        public void OnCalraRelSettingClick(Office.IRibbonControl control)
        {
            try
            {
                log.Info("### BrariNorSettingsView opening...");
                BrariNorSettingsView settings = new BrariNorSettingsView(appSync);
                settings.Show();

                log.Info("### BrariNorSettingsView opened!");
            }
            catch (System.Exception ex)
            {
                log.Error("### ERROR opening BrariNorSettingsView ###", ex);
                CalraRelMessageBox.show("Error " + ex.Message);
            }
        }

        /// <summary>
        /// Delegates fully to the shared crmSync instance; nothing from the control or its context
        /// is used.
        /// </summary>
        public void OnCalraRelAutoSync(Office.IRibbonControl control)
        {
            crmSync.autoSyncCRM();
        }

        public void OnCalraRelManuelSync(Office.IRibbonControl control)
        {
            crmSync.manuelSyncCRM();
        }

        /// <summary>
        /// Opens the filter form with the shared appointment sync object, so settings made there
        /// act on the same instance as the add-in.
        /// </summary>
        public void OnCalraRelCalendarSync(Office.IRibbonControl control)
        {
            CalraRelAppointmentSyncFilterForm calrarelAppointmentSyncFilterForm = new CalraRelAppointmentSyncFilterForm(appSync);
            calrarelAppointmentSyncFilterForm.Show();
            
        }
    }
}
