/*
 * Builds, once per test run, what every test class of the "BrariNor" collection shares: a fresh
 * config folder, a copy of the CRM sample data at a unique temporary path, the CRM server on a
 * background thread serving that file, settings that point at it, and an Outlook application with
 * the add-in loaded and its ribbon fetched and loaded. Tests then drive the add-in through press,
 * which finds a button in the ribbon XML and calls its onAction callback with a context, and
 * through open and control, which find windows and their controls by type and name. server starts
 * a further endpoint with one fixed answer, used for error cases.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using BrariNor.control;
using Microsoft.Office.Core;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace BrariNor.Tests
{
    /// <summary>
    /// Test helper doing the host's part once per run, as the example does: the CRM stand-in on
    /// 127.0.0.1 with a copy of its sample data, the settings pointing at it, the stand-in Outlook,
    /// the add-in loaded (Startup), its ribbon asked for and loaded.
    /// </summary>
    public class Host
    {
        public readonly Outlook.Application outlook;
        public readonly object ribbon;
        public readonly XmlDocument customUI = new XmlDocument();
        /// <summary>
        /// A new name per run, so separate runs never share a data file.
        /// </summary>
        public readonly string dataPath = Path.Combine(Path.GetTempPath(), "brarinor-crm-" + Guid.NewGuid().ToString("N") + ".xml");

        public Host()
        {
            // the ini file (ApplicationData) goes to a folder of this run
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "brarinor-home-" + Guid.NewGuid().ToString("N")));
            resetCrm();
            // The server is given a port found free just before it starts listening.
            int port = freePort();
            new Thread(() => CrmServer.Program.Main(new[] { port.ToString(), dataPath })) { IsBackground = true }.Start();
            // Gives the server thread time to start listening before the add-in's first request;
            // nothing else waits for it.
            Thread.Sleep(500);

            Settings.set("url", "http://127.0.0.1:" + port + "/");
            Settings.set("company", "Muster GmbH");
            Settings.set("customerType", "0");
            Settings.set("user", "anna");
            // The add-in expects the password stored in encrypted form.
            Settings.set("password", Encrypt.EncryptString("geheim", "<encryption-key>"));
            Settings.set("timocalendar", "1");
            Settings.set("timocalendarName", "Team calendar");
            Settings.set("appointmentType", "1");
            Settings.set("appointmentcategory", "");
            Settings.set("timeinterval", "1");
            Settings.set("resolveconflict", "4");
            Settings.set("syncType", "1");
            Settings.set("syncinterval", "5");

            outlook = new Outlook.Application();
            CalraRelAddIn addIn = new CalraRelAddIn();
            // Load must come first: it runs the add-in's initialization, which raises Startup,
            // before the ribbon is requested.
            addIn.Load(outlook);
            ribbon = addIn.RequestService(typeof(IRibbonExtensibility).GUID);
            // Keeps the ribbon XML of the main window, as press looks up buttons and their
            // callbacks in it.
            customUI.LoadXml(((IRibbonExtensibility)ribbon).GetCustomUI("Microsoft.Outlook.Explorer"));
            // Calls the ribbon's onLoad callback with a ribbon UI object, as Office does after
            // loading the XML.
            Example.Program.callback(ribbon, customUI.DocumentElement.GetAttribute("onLoad"), new HostRibbonUI());
        }

        /// <summary>
        /// Port 0 lets the system choose a free port; the listener is stopped at once so the caller
        /// can bind that port.
        /// </summary>
        private static int freePort()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            return port;
        }

        /// <summary>A server on 127.0.0.1 answering every request with HTTP 200 and the given body, noting the requests; gives its url.</summary>
        public static string server(string body, List<string> requests)
        {
            string url = "http://127.0.0.1:" + freePort() + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            // Encoded once; every request gets the same bytes.
            byte[] answer = System.Text.Encoding.UTF8.GetBytes(body);
            new Thread(() =>
            {
                // Serves until the process ends; IsBackground keeps this thread from holding the
                // test run open.
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    requests.Add(new StreamReader(context.Request.InputStream).ReadToEnd());
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return url;
        }

        /// <summary>
        /// Overwrites the data file with the sample data shipped next to the test binaries.
        /// </summary>
        public void resetCrm() => File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "crm-data.xml"), dataPath, true);

        public XmlDocument crm()
        {
            XmlDocument data = new XmlDocument();
            data.Load(dataPath);
            return data;
        }

        /// <summary>Presses a ribbon button by its id with the context Outlook gives it there.</summary>
        public void press(string buttonId, object context)
        {
            // Any element whose id attribute matches; its onAction attribute names the callback to
            // call.
            XmlElement button = (XmlElement)customUI.SelectSingleNode("//*[@id='" + buttonId + "']");
            Example.Program.callback(ribbon, button.GetAttribute("onAction"), new HostRibbonControl(buttonId, context));
        }

        /// <summary>
        /// Clears the explorer's selection, adds the given items and returns the explorer, whose
        /// Selection some buttons take as context.
        /// </summary>
        public Outlook.Explorer select(params object[] items)
        {
            Outlook.Explorer explorer = outlook.ActiveExplorer();
            explorer.ClearSelection();
            foreach (object item in items)
            {
                explorer.AddToSelection(item);
            }
            return explorer;
        }

        /// <summary>
        /// Saves a mail in the inbox; the send account is the user's own address, so a mail whose
        /// sender is that address counts as sent.
        /// </summary>
        public Outlook.MailItem mail(string from, string subject, params string[] to)
        {
            Outlook.MailItem mail = (Outlook.MailItem)outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox).Items.Add(Outlook.OlItemType.olMailItem);
            mail.SenderEmailAddress = from;
            mail.SendUsingAccount = new Outlook.Account("anna@muster.example");
            mail.Subject = subject;
            mail.Body = subject + " - text";
            foreach (string address in to)
            {
                mail.Recipients.Add(address);
            }
            mail.Save();
            return mail;
        }

        public static T open<T>() where T : Form
        {
            // Processes pending messages first, then returns the most recently opened form of the
            // type, or null if none is open.
            Application.DoEvents();
            return Application.OpenForms.OfType<T>().LastOrDefault();
        }

        /// <summary>
        /// Searches all nested controls by name; First throws when none of that type exists.
        /// </summary>
        public static T control<T>(Control parent, string name) where T : Control => parent.Controls.Find(name, true).OfType<T>().First();

        public static void closeAll()
        {
            // ToList copies the list because closing a form removes it from OpenForms while the
            // loop runs.
            foreach (Form form in Application.OpenForms.OfType<view.CalraRelForm>().ToList())
            {
                form.Close();
            }
        }
    }

    /// <summary>
    /// Binds the name used in [Collection] to the Host fixture, so one Host is created for all
    /// classes in the collection.
    /// </summary>
    [CollectionDefinition("BrariNor")]
    public class HostCollection : ICollectionFixture<Host>
    {
    }
}
