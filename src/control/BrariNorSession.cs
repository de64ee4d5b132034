/*
 * Builds XML requests that carry a login element, posts them to the server URL from the
 * application's configuration, and turns the XML replies into lists and dictionaries. Every
 * request method follows the same order: create a root element, append the element from
 * getLoginXML, insert a UTF-8 XML declaration, call sendXML, then check isErrorResponse before
 * reading the root's children. sendXML returns null when anything throws or the status is not 200,
 * and callers then return false or an empty collection. Replies mark failure with success="false"
 * on the root and carry user text in its msg attribute, which showMessage displays.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Xml;
using System.Net;
using System.IO;
using System.Reflection;
using log4net;
using System.Configuration;

namespace BrariNor.control
{
    public class BrariNorSession
    {
        /// <summary>
        /// Logger keyed to this class's type, which is resolved by reflection when the type is
        /// initialized.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Creates the login element in the caller's document without appending it, so the caller
        /// must attach it. Company, user and password come from the exe's appSettings. The
        /// configuration is reopened on every call, so values saved to the config file are used by
        /// the next request.
        /// </summary>
        public static XmlElement getLoginXML(XmlDocument xmlDoc)
        {
            log.Info("Start getLoginXML");
            XmlElement root = xmlDoc.CreateElement("login");

            AppSettingsSection appSettings = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings;
            root.SetAttribute("firma", appSettings.Settings["company"].Value);
            root.SetAttribute("username", appSettings.Settings["user"].Value);
            // The password is first set to a mask so that the OuterXml written to the log on the
            // next line holds only the mask. The real value replaces it afterwards, and this order
            // must be kept if the logging changes.
            root.SetAttribute("password", "XXXXXXXX");
            log.Info(root.OuterXml);
            // Overwrites the mask with the value that Encrypt.DecryptString returns for the stored
            // setting and the key string.
            root.SetAttribute("password", Encrypt.DecryptString(appSettings.Settings["password"].Value, "<encryption-key>"));

            log.Info("End getLoginXML");
            return root;
        }

        /// <summary>
        /// Sends a request whose root holds only the login element and reports whether the server
        /// accepted it. It returns false when sendXML gives null; otherwise it returns true unless
        /// the root has success="false". sendXML is called with showMessages true, so transport
        /// errors show a box even when showMsg is false; showMsg only controls whether the server's
        /// msg text is shown.
        /// </summary>
        public static Boolean testConnection(bool showMsg)
        {
            log.Info("Start Connection Test");
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("testConnection");
            root.AppendChild(getLoginXML(xmlDoc));
            xmlDoc.AppendChild(root);

            XmlDeclaration xmldecl;
            // The declaration is inserted before the document element after the root has been
            // appended, so it becomes the first node of the serialized request.
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);

            XmlDocument response = sendXML(xmlDoc, true);
            if (response == null)
            {
                log.Info("Connection Test - URL is wrong");
                return false;
            }
            if (showMsg)
            {
                showMessage(response);
            }
            log.Info("End Connection Test");
            return !isErrorResponse(response);
        }

        /// <summary>
        /// A reply counts as an error only when its root has a success attribute exactly equal to
        /// "false". A missing attribute, any other value or a null document counts as no error. A
        /// non-null document must have a root element, because the attributes are read from
        /// DocumentElement.
        /// </summary>
        public static Boolean isErrorResponse(XmlDocument response)
        {

            if (response != null)
            {
                bool isError = false;
                XmlNode responseNode = response.DocumentElement;

                isError = responseNode.Attributes.GetNamedItem("success") != null && responseNode.Attributes.GetNamedItem("success").Value.Equals("false");
                return isError;
            }
            return false;
        }
        /// <summary>
        /// Posts the document's OuterXml as text/xml to the configured url and parses the reply
        /// into a new XmlDocument; the caller's document is left unchanged. It returns null if the
        /// status is not 200 or if any step throws. In the second case the exception is logged and,
        /// when showMessages is true, its message is shown.
        /// </summary>
        public static XmlDocument sendXML(XmlDocument doc, Boolean showMessages)
        {
            log.Info("Start sendXML");
            XmlDocument data = null;
            XmlTextReader xmlReader = null;
            HttpWebRequest httpConn = null;
            HttpWebResponse httpOut = null;
            Stream outArray = null;
            Stream webStream = null;

            AppSettingsSection appSettings = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings;
            String url = appSettings.Settings["url"].Value;
            log.Info("URL: " + url);
            try
            {
                // Enforce TLS 1.2
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                // SecurityProtocol is a process-wide setting, so the assignment above also applies
                // to any other web request made in the process afterwards.
                log.Info("SecurityProtocolType: " + ServicePointManager.SecurityProtocol);

                httpConn = (HttpWebRequest)WebRequest.Create(url);
                httpConn.ContentType = "text/xml";
                httpConn.Method = "POST";
                outArray = httpConn.GetRequestStream();

                // StreamWriter's default encoding is UTF-8 without a byte order mark, which
                // matches the request's declaration. Closing the writer flushes the XML and closes
                // the request stream, and this must happen before GetResponse so the body is
                // complete.
                StreamWriter postData = new StreamWriter(outArray);
                postData.Write(doc.OuterXml);
                postData.Close();

                // GetResponse throws WebException for error statuses such as 404 or 500, so those
                // reach the catch block rather than the status check below.
                httpOut = (HttpWebResponse)httpConn.GetResponse();
                if (httpOut.StatusCode == HttpStatusCode.OK)
                {
                    webStream = httpOut.GetResponseStream();
                    xmlReader = new XmlTextReader(webStream);
                    // Both resolvers are null, so neither the reader nor the document fetches any
                    // external DTD or entity that the reply refers to.
                    xmlReader.XmlResolver = null;
                    data = new XmlDocument();
                    data.XmlResolver = null;
                    data.Load(xmlReader);
                    xmlReader.Close();
                }

            }
            catch (Exception ex)
            {
                data = null;
                log.Error("Error sendXML", ex);
                if (showMessages)
                {
                    BrariNor.view.CalraRelMessageBox.show("Error: " + ex.Message, "Error Message");
                }
            }

            finally
            {
                // The streams and the response are closed whether or not an exception occurred,
                // and the locals are then cleared.
                if (outArray != null)
                    outArray.Close();
                if (webStream != null)
                    webStream.Close();
                if (httpOut != null)
                    httpOut.Close();
                xmlReader = null;
                outArray = null;
                webStream = null;
                httpConn = null;
                httpOut = null;
            }
            log.Info("End sendXML");
            return data;
        }

        /// <summary>
        /// Logs the root's msg attribute and shows it in CalraRelMessageBox. The attribute is read
        /// without a null check, so it must be present. A null response shows nothing.
        /// </summary>
        public static void showMessage(XmlDocument response)
        {
            if (response != null)
            {
                XmlNode responseNode = response.DocumentElement;
                log.Info("Message: " + responseNode.Attributes.GetNamedItem("msg").Value);
                BrariNor.view.CalraRelMessageBox.show(responseNode.Attributes.GetNamedItem("msg").Value);
            }
        }

        /// <summary>
        /// Requests the calendar list and maps each calraRelCalendar child of the root to an item;
        /// children with any other name are skipped. A null reply returns an empty list. An error
        /// reply also returns an empty list, after the server message is shown.
        /// </summary>
        public static List<BrariNor.model.CalraRelItemObject> getCalraRelCalendarData()
        {

            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("calraRelCalendar");
            root.AppendChild(getLoginXML(xmlDoc));
            xmlDoc.AppendChild(root);

            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);

            XmlDocument response = sendXML(xmlDoc, true);
            List<BrariNor.model.CalraRelItemObject> calendarList = new List<BrariNor.model.CalraRelItemObject>();
            if (response != null)
            {
                if (!isErrorResponse(response))
                {
                    XmlNode responseElem = response.DocumentElement;

                    foreach (XmlNode node in responseElem.ChildNodes)
                    {
                        if (node.Name.Equals("calraRelCalendar"))
                        {
                            BrariNor.model.CalraRelItemObject item = new BrariNor.model.CalraRelItemObject();
                            // Attributes are read by position, not by name. For example, a child
                            // whose attributes are ("12", "Sales") gives value "12" and name
                            // "Sales", so the order of attributes in the reply decides the
                            // mapping.
                            item.value = node.Attributes[0].Value;
                            item.name = node.Attributes[1].Value;
                            calendarList.Add(item);
                        }
                    }
                }
                else
                {
                    showMessage(response);
                }
            }
            return calendarList;
        }

        /// <summary>
        /// Requests all lookup lists in one call and sorts the root's children into eleven lists by
        /// element name; children with other names are skipped. The returned dictionary always
        /// holds all eleven keys, each equal to an element name. Callers can index it without
        /// checks even when the request failed and every list is empty. Attributes are read by
        /// position: the first goes to value and the second to name. For customerEmployee,
        /// opportunityEmployee, supplierEmployee and task, a third goes to parent.
        /// </summary>
        public static Dictionary<String, List<BrariNor.model.CalraRelItemChildObject>> getCalraRelResources()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("getResources");
            root.AppendChild(getLoginXML(xmlDoc));
            xmlDoc.AppendChild(root);

            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);

            XmlDocument response = sendXML(xmlDoc, true);

            Dictionary<String, List<BrariNor.model.CalraRelItemChildObject>> ResourceList = new Dictionary<String, List<BrariNor.model.CalraRelItemChildObject>>();
            List<BrariNor.model.CalraRelItemChildObject> reminderList = new List<BrariNor.model.CalraRelItemChildObject>();
            List<BrariNor.model.CalraRelItemChildObject> priorityList = new List<BrariNor.model.CalraRelItemChildObject>();
            List<BrariNor.model.CalraRelItemChildObject> employeeList = new List<BrariNor.model.CalraRelItemChildObject>();
            List<BrariNor.model.CalraRelItemChildObject> customerList = new List<BrariNor.model.CalraRelItemChildObject>();
            List<BrariNor.model.CalraRelItemChildObject> customerEmployeeList = new List<BrariNor.model.CalraRelItemChildObject>();
            List<BrariNor.model.CalraRelItemChildObject> opportunityList = new List<BrariNor.model.CalraRelItemChildObject>();
            List<BrariNor.model.CalraRelItemChildObject> opportunityEmployeeList = new List<BrariNor.model.CalraRelItemChildObject>();
            List<BrariNor.model.CalraRelItemChildObject> supplierList = new List<BrariNor.model.CalraRelItemChildObject>();
            List<BrariNor.model.CalraRelItemChildObject> supplierEmployeeList = new List<BrariNor.model.CalraRelItemChildObject>();
            List<BrariNor.model.CalraRelItemChildObject> projectList = new List<BrariNor.model.CalraRelItemChildObject>();
            List<BrariNor.model.CalraRelItemChildObject> taskList = new List<BrariNor.model.CalraRelItemChildObject>();
            if (response != null)
            {
                // A reply without a root element shows the NewCalraRelVersion resource text
                // instead of a server message. This check has to come before isErrorResponse,
                // which reads the root's attributes.
                if (response.DocumentElement == null)
                {
                    ResourceManager rm = new ResourceManager("BrariNor.Properties.Resources", Assembly.GetExecutingAssembly());
                    BrariNor.view.CalraRelMessageBox.show(rm.GetString("NewCalraRelVersion"));
                }
                else
                {
                    if (!isErrorResponse(response))
                    {
                        XmlNode responseElem = response.DocumentElement;

                        // The element names are all different, so each child lands in at most one
                        // list, and within a list the order of the reply is kept.
                        foreach (XmlNode node in responseElem.ChildNodes)
                        {
                            if (node.Name.Equals("reminder"))
                            {
                                BrariNor.model.CalraRelItemChildObject item = new BrariNor.model.CalraRelItemChildObject();
                                item.value = node.Attributes[0].Value;
                                item.name = node.Attributes[1].Value;
                                reminderList.Add(item);
                            }

                            if (node.Name.Equals("priority"))
                            {
                                BrariNor.model.CalraRelItemChildObject item = new BrariNor.model.CalraRelItemChildObject();
                                item.value = node.Attributes[0].Value;
                                item.name = node.Attributes[1].Value;
                                priorityList.Add(item);
                            }

                            if (node.Name.Equals("employee"))
                            {
                                BrariNor.model.CalraRelItemChildObject item = new BrariNor.model.CalraRelItemChildObject();
                                item.value = node.Attributes[0].Value;
                                item.name = node.Attributes[1].Value;
                                employeeList.Add(item);
                            }

                            if (node.Name.Equals("customer"))
                            {
                                BrariNor.model.CalraRelItemChildObject item = new BrariNor.model.CalraRelItemChildObject();
                                item.value = node.Attributes[0].Value;
                                item.name = node.Attributes[1].Value;
                                customerList.Add(item);
                            }

                            // Example: a customerEmployee child with attributes ("5", "Contact",
                            // "17") gives value "5", name "Contact" and parent "17".
                            if (node.Name.Equals("customerEmployee"))
                            {
                                BrariNor.model.CalraRelItemChildObject item = new BrariNor.model.CalraRelItemChildObject();
                                item.value = node.Attributes[0].Value;
                                item.name = node.Attributes[1].Value;
                                item.parent = node.Attributes[2].Value;
                                customerEmployeeList.Add(item);
                            }

                            if (node.Name.Equals("opportunity"))
                            {
                                BrariNor.model.CalraRelItemChildObject item = new BrariNor.model.CalraRelItemChildObject();
                                item.value = node.Attributes[0].Value;
                                item.name = node.Attributes[1].Value;
                                opportunityList.Add(item);
                            }

                            if (node.Name.Equals("opportunityEmployee"))
                            {
                                BrariNor.model.CalraRelItemChildObject item = new BrariNor.model.CalraRelItemChildObject();
                                item.value = node.Attributes[0].Value;
                                item.name = node.Attributes[1].Value;
                                item.parent = node.Attributes[2].Value;
                                opportunityEmployeeList.Add(item);
                            }

                            if (node.Name.Equals("supplier"))
                            {
                                BrariNor.model.CalraRelItemChildObject item = new BrariNor.model.CalraRelItemChildObject();
                                item.value = node.Attributes[0].Value;
                                item.name = node.Attributes[1].Value;
                                supplierList.Add(item);
                            }

                            if (node.Name.Equals("supplierEmployee"))
                            {
                                BrariNor.model.CalraRelItemChildObject item = new BrariNor.model.CalraRelItemChildObject();
                                item.value = node.Attributes[0].Value;
                                item.name = node.Attributes[1].Value;
                                item.parent = node.Attributes[2].Value;
                                supplierEmployeeList.Add(item);
                            }

                            if (node.Name.Equals("project"))
                            {
                                BrariNor.model.CalraRelItemChildObject item = new BrariNor.model.CalraRelItemChildObject();
                                item.value = node.Attributes[0].Value;
                                item.name = node.Attributes[1].Value;
                                projectList.Add(item);
                            }

                            if (node.Name.Equals("task"))
                            {
                                BrariNor.model.CalraRelItemChildObject item = new BrariNor.model.CalraRelItemChildObject();
                                item.value = node.Attributes[0].Value;
                                item.name = node.Attributes[1].Value;
                                item.parent = node.Attributes[2].Value;
                                taskList.Add(item);
                            }
                        }
                    }
                    else
                    {
                        showMessage(response);
                    }
                }
            }
            // The keys are filled after parsing in every case: null reply, error reply, missing
            // root or success.
            ResourceList["reminder"] = reminderList;
            ResourceList["priority"] = priorityList;
            ResourceList["employee"] = employeeList;
            ResourceList["customer"] = customerList;
            ResourceList["customerEmployee"] = customerEmployeeList;
            ResourceList["opportunity"] = opportunityList;
            ResourceList["opportunityEmployee"] = opportunityEmployeeList;
            ResourceList["supplier"] = supplierList;
            ResourceList["supplierEmployee"] = supplierEmployeeList;
            ResourceList["project"] = projectList;
            ResourceList["task"] = taskList;
            return ResourceList;
        }

        /// <summary>
        /// Asks for the appointments linked to the given Outlook calendar id, which is sent as the
        /// mOutlookKalenderId attribute of a filter element after the login element. It returns the
        /// text content of each event_id child of the root, in reply order; other children are
        /// ignored. A null or error reply gives an empty list, and an error reply first shows the
        /// server message.
        /// </summary>
        public static List<String> getAllCalrarelAppointments(string mOutlookKalenderId)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("getAllAppointments");
            // Here the root is attached to the document before its children are added. The
            // serialized request is the same either way, because only the order of the children
            // matters.
            xmlDoc.AppendChild(root);

            root.AppendChild(getLoginXML(xmlDoc));

            XmlElement filter = xmlDoc.CreateElement("filter");
            filter.SetAttribute("mOutlookKalenderId", mOutlookKalenderId);
            root.AppendChild(filter);

            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);

            XmlDocument response = sendXML(xmlDoc, true);

            List<string> appointmentList = new List<string>();
            if (response != null)
            {
                if (!isErrorResponse(response))
                {
                    XmlNode responseElem = response.DocumentElement;

                    foreach (XmlNode node in responseElem.ChildNodes)
                    {
                        if (node.Name.Equals("event_id"))
                        {
                            appointmentList.Add(node.InnerText);
                        }
                    }

                }
                else
                {
                    showMessage(response);
                }
            }

            return appointmentList;
        }

        /// <summary>
        /// Replaces characters that are illegal in XML 1.0 and unpaired surrogates with '?'.
        /// Keeps tab, LF, CR, and all valid Unicode.
        /// </summary>
        public static string SanitizeForXml(string input)
        {
            // Null and empty input is returned as it is, so the result can be null.
            if (string.IsNullOrEmpty(input)) return input;

            var sb = new System.Text.StringBuilder(input.Length);
            for (int i = 0; i < input.Length; i++)
            {
                char c = input[i];

                if (char.IsHighSurrogate(c))
                {
                    if (i + 1 < input.Length && char.IsLowSurrogate(input[i + 1]))
                    {
                        sb.Append(c);
                        sb.Append(input[++i]);
                    }
                    else
                    {
                        sb.Append('?'); // unpaired surrogate
                    }
                }
                else if (char.IsLowSurrogate(c))
                {
                    sb.Append('?'); // orphan low surrogate
                }
                else if (IsValidXmlChar(c))
                {
                    sb.Append(c); // safe
                }
                else
                {
                    sb.Append('?'); // illegal XML control char
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Checks one UTF-16 unit against the XML 1.0 Char ranges that fit in a single unit: tab,
        /// LF, CR, 0x20–0xD7FF and 0xE000–0xFFFD. Surrogates, 0xFFFE and 0xFFFF return false.
        /// SanitizeForXml handles surrogate pairs before calling this, so characters above 0xFFFF
        /// still pass through. Example: 0x01 and 0xFFFF are rejected, while 0xE9 is accepted.
        /// </summary>
        private static bool IsValidXmlChar(char c)
        {
            return c == 0x09 || c == 0x0A || c == 0x0D
                || (c >= 0x20 && c <= 0xD7FF)
                || (c >= 0xE000 && c <= 0xFFFD);
        }

    }
}
