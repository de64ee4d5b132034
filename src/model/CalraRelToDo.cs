using System;
using System.Xml;
using BrariNor.control;

namespace BrariNor.model
{
    /// <summary>Eine CRM-Aufgabe (ToDo) aus einer Mail, wie sie das ToDo-Fenster füllt.</summary>
    public class CalraRelToDo
    {
        public bool appointment;
        public bool privat;
        public string priority;
        public DateTime start;
        public DateTime ende;
        public string notification;
        public string employee;
        public bool employeeMail;
        public string customer;
        public string customerEmployee;
        public bool customerEmployeeMail;
        public string opportunity;
        public string opportunityEmployee;
        public bool opportunityEmployeeMail;
        public string supplier;
        public string supplierEmployee;
        public bool supplierEmployeeMail;
        public string project;
        public string task;
        public string subject;
        public string description;
        public string link;

        public XmlDocument toXml()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("toDoData");
            // getLoginXML receives this document, as AppendChild accepts only nodes owned by the
            // document it appends to.
            root.AppendChild(BrariNorSession.getLoginXML(xmlDoc));

            XmlElement toDo = xmlDoc.CreateElement("todo");
            // Flags are written as lowercase "true" or "false".
            toDo.SetAttribute("appointment", appointment ? "true" : "false");
            toDo.SetAttribute("private", privat ? "true" : "false");
            toDo.SetAttribute("priority", priority);
            // Start and end use day.month.year and 24-hour time with seconds; the ':' in the
            // format stands for the current culture's time separator.
            toDo.SetAttribute("start", start.ToString("dd.MM.yyyy HH:mm:ss"));
            toDo.SetAttribute("end", ende.ToString("dd.MM.yyyy HH:mm:ss"));
            toDo.SetAttribute("notification", notification);
            toDo.SetAttribute("employee", employee);
            toDo.SetAttribute("employeeMail", employeeMail ? "true" : "false");
            toDo.SetAttribute("customer", customer);
            toDo.SetAttribute("customerEmployee", customerEmployee);
            toDo.SetAttribute("customerEmployeeMail", customerEmployeeMail ? "true" : "false");
            toDo.SetAttribute("opportunity", opportunity);
            toDo.SetAttribute("opportunityEmployee", opportunityEmployee);
            toDo.SetAttribute("opportunityEmployeeMail", opportunityEmployeeMail ? "true" : "false");
            toDo.SetAttribute("supplier", supplier);
            toDo.SetAttribute("supplierEmployee", supplierEmployee);
            toDo.SetAttribute("supplierEmployeeMail", supplierEmployeeMail ? "true" : "false");
            toDo.SetAttribute("project", project);
            toDo.SetAttribute("task", task);
            toDo.SetAttribute("subject", subject);
            // Of the text fields only the description passes through SanitizeForXml before it is
            // set.
            toDo.SetAttribute("description", BrariNorSession.SanitizeForXml(description));
            toDo.SetAttribute("link", link);
            root.AppendChild(toDo);

            xmlDoc.AppendChild(root);

            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            // Inserted before the root, the declaration becomes the document's first node,
            // declaring version 1.0 and utf-8.
            xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);
            return xmlDoc;
        }
    }
}
