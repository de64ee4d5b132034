/*
 * Wires the add-in into the host's loading sequence: Initialize takes the host's Outlook
 * application and registers this instance in Globals, FinishInitialization subscribes the startup
 * handler and raises Startup, and that handler builds the mail and appointment sync objects on the
 * same application, then calls createIniFile before autoSync. The ribbon object is created apart
 * from this, as a new CalraRelMail on each request.
 */
using System;
using BrariNor.control;
using Office = Microsoft.Office.Core;

namespace BrariNor
{
    /// <summary>
    /// Das Outlook-Add-In (VSTO ThisAddIn): erzeugt beim Start die Mail- und Kalender-Synchronisation,
    /// übernimmt die INI-Datei in die Einstellungen und startet die periodische Synchronisation.
    /// </summary>
    public partial class CalraRelAddIn : Microsoft.Office.Tools.Outlook.OutlookAddInBase
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        internal Microsoft.Office.Interop.Outlook.Application Application;
        internal TimOCRMSync crmSync;
        internal CalraRelAppointmentSync appSync;

        protected override void Initialize()
        {
            base.Initialize();
            this.Application = this.GetHostItem<Microsoft.Office.Interop.Outlook.Application>(typeof(Microsoft.Office.Interop.Outlook.Application), "Application");
            Globals.CalraRelAddIn = this;
        }

        protected override void FinishInitialization()
        {
            // Subscribed before OnStartup, because OnStartup raises the event right away and a
            // later subscription would miss it.
            this.Startup += new EventHandler(CalraRelAddIn_Startup);
            this.OnStartup();
        }

        private void CalraRelAddIn_Startup(object sender, EventArgs e)
        {
            log.Info("### CalraRelAddIn starting...");
            crmSync = new TimOCRMSync(Application);
            appSync = new CalraRelAppointmentSync(Application);
            appSync.createIniFile();
            appSync.autoSync();
        }

        protected override Office.IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return new CalraRelMail();
        }
    }
}
