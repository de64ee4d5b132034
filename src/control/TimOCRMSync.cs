/*
 * Sends selected Outlook mails to the CRM server one at a time and acts on each reply.
 * createMailList fills the shared mailList queue from the explorer selection. autoSyncCRM then
 * posts the head mail at once, while manuelSyncCRM opens a search form for it instead. Each post
 * goes through mailToCRMActivity, getCRMActivityXML and BrariNorSession.sendXML, and the reply's
 * root attributes decide the next step: a failed reply with errorType 2 or 3 opens a search form,
 * sync="true" posts the next queued mail, and showMessage reports the outcome. syncMailFormSearch
 * closes a search form and posts its activity again, which re-enters the same chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using System.Xml;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using BrariNor.model;
using BrariNor.view;

namespace BrariNor.control
{
    public class TimOCRMSync
    {
        private Microsoft.Office.Interop.Outlook.Application olApplication;
        private ResourceManager resources;
        /// <summary>
        /// Queue of mails still to be sent. Each send removes the head before posting, and
        /// createMailList clears the queue, so starting a new sync drops mails left over from the
        /// previous one.
        /// </summary>
        private List<MailItem> mailList = new List<MailItem>();

        public TimOCRMSync(Microsoft.Office.Interop.Outlook.Application application)
        {
            this.olApplication = application;
            resources = new ResourceManager("BrariNor.Properties.Resources", Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// Direction is "out" when the sender equals the sending account's SMTP address or is null.
        /// In that case to holds all recipient addresses joined by ';', so two recipients give
        /// "first;second". Otherwise direction is "in" and to is the account's address.
        /// SendUsingAccount is read without a check, so it must be set.
        /// </summary>
        public TimOCRMActivity mailToCRMActivity(MailItem mailItem)
        {
            TimOCRMActivity activity = new TimOCRMActivity();
            activity.from = mailItem.SenderEmailAddress;
            activity.direction = "in";
            activity.to = mailItem.SendUsingAccount.SmtpAddress;
            StringBuilder recipients = new StringBuilder();
            if (mailItem.SenderEmailAddress == mailItem.SendUsingAccount.SmtpAddress || mailItem.SenderEmailAddress == null)
            {
                activity.direction = "out";
                Recipients oRecips = mailItem.Recipients;
                foreach (Recipient oRecip in oRecips)
                {
                    if (recipients.Length > 0)
                    {
                        recipients.Append(";");
                    }
                    recipients.Append(oRecip.Address);
                }
                activity.to = recipients.ToString();
            }


            // In this custom pattern, '/' and ':' are replaced by the current culture's date and
            // time separators, so the string sent depends on the machine's culture.
            activity.date = mailItem.ReceivedTime.ToString("dd/MM/yyyy HH:mm:ss");
            // The body ends up in an XML attribute, so characters that XML 1.0 does not allow are
            // replaced with '?' first.
            activity.description = BrariNorSession.SanitizeForXml(mailItem.Body);
            return activity;
        }

        /// <summary>
        /// Creates the crmActivity element in the given document without appending it.
        /// mailToCRMActivity does not set the id fields, so they carry whatever the activity was
        /// given elsewhere. A null activity throws ArgumentNullException.
        /// </summary>
        public XmlElement formatCRMActivityToXML(TimOCRMActivity activity, XmlDocument xmlDoc)
        {
            if (activity == null)
            {
                throw new ArgumentNullException();
            }

            XmlElement root = xmlDoc.CreateElement("crmActivity");
            root.SetAttribute("from", activity.from);
            root.SetAttribute("direction", activity.direction);
            root.SetAttribute("date", activity.date);
            root.SetAttribute("to", activity.to);
            root.SetAttribute("description", activity.description);
            root.SetAttribute("customerId", activity.customerId);
            root.SetAttribute("kmaId", activity.kmaId);
            root.SetAttribute("projectId", activity.projectId);
            root.SetAttribute("taskId", activity.taskId);
            root.SetAttribute("opportunityId", activity.opportunityId);
            root.SetAttribute("opportunityEmployeeId", activity.opportunityEmployeeId);
            root.SetAttribute("supplierId", activity.supplierId);
            root.SetAttribute("supplierEmployeeId", activity.supplierEmployeeId);
            return root;
        }

        /// <summary>
        /// The request holds a crmData root with the login element first and then crmActivity, and
        /// the UTF-8 declaration is inserted last, in front of the root.
        /// </summary>
        public XmlDocument getCRMActivityXML(TimOCRMActivity activity)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("crmData");
            root.AppendChild(BrariNorSession.getLoginXML(xmlDoc));
            root.AppendChild(formatCRMActivityToXML(activity, xmlDoc));

            xmlDoc.AppendChild(root);

            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);
            return xmlDoc;
        }

        public void createMailList()
        {
            mailList.Clear();
            Explorer myExplorer = olApplication.ActiveExplorer();
            if (myExplorer != null && myExplorer.Selection != null && myExplorer.Selection.Count > 0)
            {
                foreach (Object selObject in myExplorer.Selection)
                {
                    if (selObject != null && selObject is MailItem)
                    {
                        mailList.Add((MailItem)selObject);
                    }
                }
            }
        }

        public void autoSyncCRM()
        {
            createMailList();
            sendNextDataFromList();
        }

        public void manuelSyncCRM()
        {
            createMailList();
            showSearchForm();
        }

        /// <summary>
        /// Posts the activity and acts on the reply in a fixed order: first open a search form if
        /// doSearch says so, then post the next queued mail if sync="true", and only then show this
        /// activity's message. Because the next post runs recursively before showMessage, three
        /// mails that all sync produce showMessage calls for the third mail, then the second, then
        /// the first. A null reply opens no form, posts nothing further and shows nothing here.
        /// </summary>
        public void sendCRMActivityData(TimOCRMActivity activity)
        {
            XmlDocument customerResponse = BrariNorSession.sendXML(getCRMActivityXML(activity), true);
            if (doSearch(customerResponse))
            {
                CalraRelSearchForm customerSearch = new CalraRelSearchForm(this, activity);
                if (autoAddSearchResults(customerResponse))
                {
                    customerSearch.addSearchResults(customerResponse);
                }
                customerSearch.Show();
            }

            if (doNextMail(customerResponse))
            {
                sendNextDataFromList();
            }

            showMessage(activity, customerResponse);
        }

        public XmlDocument getSearchRequestXML(String searchPattern, String searchObject, String searchField)
        {

            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("searchRequest");
            root.AppendChild(BrariNorSession.getLoginXML(xmlDoc));

            XmlElement searchElement = xmlDoc.CreateElement("search");
            searchElement.SetAttribute("searchPattern", searchPattern);
            searchElement.SetAttribute("searchObject", searchObject);
            searchElement.SetAttribute("searchField", searchField);
            root.AppendChild(searchElement);

            xmlDoc.AppendChild(root);

            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);
            return xmlDoc;
        }

        /// <summary>
        /// Returns true only for a failed reply (success="false") whose errorType is "2" or "3".
        /// Failed replies with any other errorType go on to the message box alone.
        /// </summary>
        public Boolean doSearch(XmlDocument response)
        {
            if (response != null)
            {
                XmlNode responseNode = response.DocumentElement;
                bool failed = responseNode.Attributes.GetNamedItem("success") != null && responseNode.Attributes.GetNamedItem("success").Value.Equals("false");
                bool userIntervention = responseNode.Attributes.GetNamedItem("errorType") != null && (responseNode.Attributes.GetNamedItem("errorType").Value.Equals("3") || responseNode.Attributes.GetNamedItem("errorType").Value.Equals("2"));
                return failed && userIntervention;
            }
            return false;
        }

        /// <summary>
        /// With errorType "2" the reply's search results are loaded into the form before it is
        /// shown; with "3" the form opens without them.
        /// </summary>
        public Boolean autoAddSearchResults(XmlDocument response)
        {
            if (response != null)
            {
                XmlNode responseNode = response.DocumentElement;
                bool autoSearch = responseNode.Attributes.GetNamedItem("errorType") != null && responseNode.Attributes.GetNamedItem("errorType").Value.Equals("2");
                return autoSearch;
            }
            return false;
        }


        /// <summary>
        /// The head is removed before sending, so that the recursive call from sendCRMActivityData
        /// picks up the next mail rather than the same one again.
        /// </summary>
        public void sendNextDataFromList()
        {
            if (mailList.Count > 0)
            {
                MailItem item = mailList.First();
                TimOCRMActivity activity = mailToCRMActivity(item);
                mailList.Remove(item);

                sendCRMActivityData(activity);
            }
        }

        /// <summary>
        /// Takes the head of the queue just as sendNextDataFromList does, but lets the user choose
        /// in a search form instead of posting the mail directly.
        /// </summary>
        public void showSearchForm()
        {
            if (mailList.Count > 0)
            {
                MailItem item = mailList.First();
                TimOCRMActivity activity = mailToCRMActivity(item);
                mailList.Remove(item);

                CalraRelSearchForm customerSearch = new CalraRelSearchForm(this, activity);
                customerSearch.Show();
            }
        }

        /// <summary>
        /// Only an exact sync="true" continues the chain; a missing attribute or any other value
        /// stops it after the current mail.
        /// </summary>
        public Boolean doNextMail(XmlDocument response)
        {
            if (response != null)
            {
                XmlNode responseNode = response.DocumentElement;

                bool sync = responseNode.Attributes.GetNamedItem("sync") != null && responseNode.Attributes.GetNamedItem("sync").Value.Equals("true");
                return sync;
            }
            return false;
        }

        /// <summary>
        /// The form is closed before the new post, so a reply that asks for another search opens a
        /// new form.
        /// </summary>
        public void syncMailFormSearch(CalraRelSearchForm search, TimOCRMActivity activity)
        {
            search.Close();
            sendCRMActivityData(activity);
        }


        /// <summary>
        /// For a reply with sync="true" and a non-null activity, copies names from the root's first
        /// child into the activity by attribute position and shows them with TimOCRMAMessageBox. In
        /// every other case only the root's msg is shown. Attributes 2 and 3 always give the
        /// project and task names.
        /// </summary>
        public static void showMessage(TimOCRMActivity activity, XmlDocument response)
        {
            if (response != null)
            {
                XmlNode responseNode = response.DocumentElement;

                bool sync = responseNode.Attributes.GetNamedItem("sync") != null && responseNode.Attributes.GetNamedItem("sync").Value.Equals("true");
                if (activity != null & sync)
                {
                    XmlNode ItemNode = responseNode.FirstChild;

                    // With more than four attributes, attribute 4 is a type code: "1" reads names
                    // from attributes 0 and 1, "3" from 6 and 1, and "2" from 5 and 1. Example:
                    // seven attributes with attribute 4 equal to "2" set supplierName from
                    // attribute 5 and supplierEmployeeName from attribute 1. Type "3" needs at
                    // least seven attributes, and any other code sets no party name. With four or
                    // fewer attributes, attributes 0 and 1 give the customer and kma names.
                    if (ItemNode.Attributes.Count > 4)
                    {

                        if ("1".Equals(ItemNode.Attributes[4].Value))
                        {
                            activity.customerName = ItemNode.Attributes[0].Value;
                            activity.kmaName = ItemNode.Attributes[1].Value;
                        }

                        if ("3".Equals(ItemNode.Attributes[4].Value))
                        {
                            activity.opportunityName = ItemNode.Attributes[6].Value;
                            activity.opportunityEmployeeName = ItemNode.Attributes[1].Value;
                        }

                        if ("2".Equals(ItemNode.Attributes[4].Value))
                        {
                            activity.supplierName = ItemNode.Attributes[5].Value;
                            activity.supplierEmployeeName = ItemNode.Attributes[1].Value;
                        }

                    }
                    else
                    {
                        activity.customerName = ItemNode.Attributes[0].Value;
                        activity.kmaName = ItemNode.Attributes[1].Value;
                    }

                    activity.projectName = ItemNode.Attributes[2].Value;
                    activity.taskName = ItemNode.Attributes[3].Value;

                    TimOCRMAMessageBox.show(activity, responseNode.Attributes.GetNamedItem("msg").Value);
                }
                else
                {
                    CalraRelMessageBox.show(responseNode.Attributes.GetNamedItem("msg").Value);
                }
            }
        }
    }
}
