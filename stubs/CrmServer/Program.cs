// Stand-in for the CalraRel CRM server: a small working HTTP server on 127.0.0.1 that answers the
// requests of the BrariNor add-in (../shared/crm-protocol.md) from its own XML data file. The file
// is read at each request and written back after a change, so the CRM's side can be edited by hand.
// Usage: mono CrmServer.exe [port] [data file]   (defaults: 8085, crm-data.xml beside the program)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

namespace CrmServer
{
    public static class Program
    {
        private const string DateFormat = "dd.MM.yyyy HH:mm:ss";
        private static readonly object dataLock = new object();
        private static string dataPath;

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8085;
            dataPath = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "crm-data.xml");
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("CalraRel CRM stand-in on http://127.0.0.1:" + port + "/ with " + dataPath);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    XmlDocument request = new XmlDocument();
                    request.Load(context.Request.InputStream);
                    string answer;
                    lock (dataLock)
                    {
                        answer = handle(request).OuterXml;
                    }
                    byte[] body = Encoding.UTF8.GetBytes(answer);
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        /// <summary>Answers one request; the data file is read here and written back after a change.</summary>
        public static XmlDocument handle(XmlDocument request)
        {
            XmlDocument data = new XmlDocument();
            data.Load(dataPath);
            XmlElement root = request.DocumentElement;
            XmlDocument reply = new XmlDocument();
            XmlElement answer = reply.CreateElement(root.Name);
            reply.AppendChild(answer);
            Console.WriteLine("request: " + root.Name);

            XmlElement login = (XmlElement)root.SelectSingleNode("login");
            XmlElement account = (XmlElement)data.SelectSingleNode("/crm/login");
            if (login == null || login.GetAttribute("firma") != account.GetAttribute("firma")
                || login.GetAttribute("username") != account.GetAttribute("username")
                || login.GetAttribute("password") != account.GetAttribute("password"))
            {
                answer.SetAttribute("success", "false");
                answer.SetAttribute("msg", "Login failed: company, user or password is wrong.");
                return reply;
            }

            bool changed = false;
            switch (root.Name)
            {
                case "testConnection":
                    answer.SetAttribute("success", "true");
                    answer.SetAttribute("msg", "The connection to CalraRel works.");
                    break;
                case "calraRelCalendar":
                    foreach (XmlElement calendar in data.SelectNodes("/crm/calendars/calendar"))
                    {
                        add(answer, "calraRelCalendar", "value", calendar.GetAttribute("id"), "name", calendar.GetAttribute("name"));
                    }
                    break;
                case "searchRight":
                case "todoRight":
                    foreach (XmlAttribute right in data.SelectSingleNode("/crm/" + root.Name).Attributes)
                    {
                        answer.SetAttribute(right.Name, right.Value);
                    }
                    break;
                case "getResources":
                    resources(data, answer);
                    break;
                case "searchRequest":
                    XmlElement search = (XmlElement)root.SelectSingleNode("search");
                    foreach (Record record in Record.all(data, search.GetAttribute("searchObject")))
                    {
                        if (record.matches(search.GetAttribute("searchField"), search.GetAttribute("searchPattern")))
                        {
                            record.appendResult(answer);
                        }
                    }
                    break;
                case "crmData":
                    changed = activity(data, (XmlElement)root.SelectSingleNode("crmActivity"), answer);
                    break;
                case "toDoData":
                    XmlElement todo = (XmlElement)root.SelectSingleNode("todo");
                    data.SelectSingleNode("/crm/todos").AppendChild(data.ImportNode(todo, true));
                    answer.SetAttribute("success", "true");
                    answer.SetAttribute("msg", "ToDo \"" + todo.GetAttribute("subject") + "\" stored in CalraRel.");
                    changed = true;
                    break;
                case "getAllAppointments":
                    string outlookCalendar = ((XmlElement)root.SelectSingleNode("filter")).GetAttribute("mOutlookKalenderId");
                    foreach (XmlElement appointment in data.SelectNodes("/crm/appointments/appointment"))
                    {
                        if (appointment.GetAttribute("outlookCalendar") == outlookCalendar && appointment.GetAttribute("outlookid") != "")
                        {
                            XmlElement eventId = reply.CreateElement("event_id");
                            eventId.InnerText = appointment.GetAttribute("outlookid");
                            answer.AppendChild(eventId);
                        }
                    }
                    break;
                case "appointmentData":
                    changed = CalendarSync.appointmentData(data, root, answer);
                    break;
                case "status":
                    changed = CalendarSync.status(data, root, answer);
                    break;
                default:
                    answer.SetAttribute("success", "false");
                    answer.SetAttribute("msg", "Unknown request: " + root.Name);
                    break;
            }
            if (changed)
            {
                data.Save(dataPath);
            }
            return reply;
        }

        private static void resources(XmlDocument data, XmlElement answer)
        {
            foreach (XmlElement item in data.SelectNodes("/crm/reminders/reminder | /crm/priorities/priority | /crm/employees/employee"))
            {
                add(answer, item.Name, "value", item.GetAttribute("value"), "name", item.GetAttribute("name"));
            }
            string[][] lists =
            {
                new[] { "customer", "customerEmployee", "/crm/customers/customer", "contact" },
                new[] { "opportunity", "opportunityEmployee", "/crm/opportunities/opportunity", "contact" },
                new[] { "supplier", "supplierEmployee", "/crm/suppliers/supplier", "contact" },
                new[] { "project", "task", "/crm/projects/project", "task" },
            };
            foreach (string[] list in lists)
            {
                add(answer, list[0], "value", "-1", "name", "--");
                add(answer, list[1], "value", "-1", "name", "--", "parent", "-1");
                foreach (XmlElement parent in data.SelectNodes(list[2]))
                {
                    add(answer, list[0], "value", parent.GetAttribute("id"), "name", parent.GetAttribute("name"));
                    foreach (XmlElement child in parent.SelectNodes(list[3]))
                    {
                        add(answer, list[1], "value", child.GetAttribute("id"), "name", Record.nameOf(child), "parent", parent.GetAttribute("id"));
                    }
                }
            }
        }

        /// <summary>Stores a mail as activity when exactly one contact is found, else asks for the user.</summary>
        private static bool activity(XmlDocument data, XmlElement mail, XmlElement answer)
        {
            List<Record> contacts;
            if (chosen(mail, "customerId") || chosen(mail, "opportunityId") || chosen(mail, "supplierId") || chosen(mail, "projectId"))
            {
                contacts = new List<Record> { Record.byIds(data, mail) };
            }
            else
            {
                IEnumerable<string> addresses = mail.GetAttribute("direction") == "out"
                    ? mail.GetAttribute("to").Split(';').Select(a => a.Trim())
                    : new[] { mail.GetAttribute("from") };
                contacts = Record.all(data, "0").Where(r => r.contact != null
                    && addresses.Any(a => a != "" && (a.Equals(r.contact.GetAttribute("email1"), StringComparison.OrdinalIgnoreCase)
                                                   || a.Equals(r.contact.GetAttribute("email2"), StringComparison.OrdinalIgnoreCase)))).ToList();
            }
            if (contacts.Count != 1)
            {
                answer.SetAttribute("success", "false");
                answer.SetAttribute("errorType", contacts.Count == 0 ? "3" : "2");
                answer.SetAttribute("msg", contacts.Count == 0
                    ? "No contact in CalraRel has this e-mail address. Please choose one."
                    : "Several contacts in CalraRel have this e-mail address. Please choose one.");
                contacts.ForEach(c => c.appendResult(answer));
                return false;
            }
            Record found = contacts[0];
            XmlElement stored = data.CreateElement("activity");
            foreach (string name in new[] { "date", "direction", "from", "to", "description" })
            {
                stored.SetAttribute(name, mail.GetAttribute(name));
            }
            found.setIds(stored);
            data.SelectSingleNode("/crm/activities").AppendChild(stored);

            answer.SetAttribute("sync", "true");
            answer.SetAttribute("msg", "The e-mail was stored in CalraRel as activity.");
            add(answer, "assignment", "customer", found.name("customer"), "contact", found.contact == null ? "" : Record.nameOf(found.contact),
                "project", found.name("project"), "task", found.name("task"), "kind", found.kind,
                "supplier", found.name("supplier"), "opportunity", found.name("opportunity"));
            return true;
        }

        private static bool chosen(XmlElement mail, string id) => mail.GetAttribute(id) != "" && mail.GetAttribute(id) != "-1";

        internal static XmlElement add(XmlElement parent, string name, params string[] attributes)
        {
            XmlElement element = parent.OwnerDocument.CreateElement(name);
            for (int i = 0; i + 1 < attributes.Length; i += 2)
            {
                element.SetAttribute(attributes[i], attributes[i + 1]);
            }
            parent.AppendChild(element);
            return element;
        }

        internal static DateTime? parseDate(string value, string format)
        {
            return DateTime.TryParseExact(value, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date) ? date : (DateTime?)null;
        }
    }

    /// <summary>
    /// One searchable CRM record with what it belongs to: a customer, opportunity or supplier
    /// (each with its contacts), a project or a task.
    /// </summary>
    internal class Record
    {
        private static readonly Dictionary<string, string[]> fields = new Dictionary<string, string[]>
        {
            { "company", new[] { "no", "name", "matchcode", "email", "contactperson", "internet", "costcenter" } },
            { "contact", new[] { "firstname", "lastname", "matchcode", "email1", "email2" } },
            { "project", new[] { "name", "no", "costunit", "description", "owner", "type", "orderno", "freifield" } },
            { "task", new[] { "name", "no", "description", "costcenter", "owner", "activitytype" } },
        };

        public XmlElement customer, opportunity, supplier, project, task, contact;
        private XmlElement searched;
        private string kindOfFields;

        public string kind => opportunity != null ? "3" : supplier != null ? "2" : "1";

        /// <summary>The records of a search object (0 all, 1 customer, 2 its contact, 3 project, 4 task, 5 opportunity, 6 its contact, 7 supplier, 8 its contact).</summary>
        public static IEnumerable<Record> all(XmlDocument data, string searchObject)
        {
            bool any = searchObject == "0";
            string[][] companies = { new[] { "1", "2", "customers/customer" }, new[] { "5", "6", "opportunities/opportunity" }, new[] { "7", "8", "suppliers/supplier" } };
            foreach (string[] company in companies)
            {
                foreach (XmlElement owner in data.SelectNodes("/crm/" + company[2]))
                {
                    if (any || searchObject == company[0])
                    {
                        yield return of(data, owner, null, owner, "company");
                    }
                    foreach (XmlElement contact in owner.SelectNodes("contact"))
                    {
                        if (any || searchObject == company[1])
                        {
                            yield return of(data, owner, contact, contact, "contact");
                        }
                    }
                }
            }
            foreach (XmlElement project in data.SelectNodes("/crm/projects/project"))
            {
                if (any || searchObject == "3")
                {
                    yield return of(data, project, null, project, "project");
                }
                foreach (XmlElement task in project.SelectNodes("task"))
                {
                    if (any || searchObject == "4")
                    {
                        Record record = of(data, project, null, task, "task");
                        record.task = task;
                        yield return record;
                    }
                }
            }
        }

        private static Record of(XmlDocument data, XmlElement owner, XmlElement contact, XmlElement searched, string kindOfFields)
        {
            Record record = new Record { contact = contact, searched = searched, kindOfFields = kindOfFields };
            switch (owner.Name)
            {
                case "customer": record.customer = owner; break;
                case "opportunity": record.opportunity = owner; break;
                case "supplier": record.supplier = owner; break;
                case "project":
                    record.project = owner;
                    record.customer = byId(data, "customers/customer", owner.GetAttribute("customer"));
                    break;
            }
            return record;
        }

        /// <summary>The record the search window chose, by the activity's ids.</summary>
        public static Record byIds(XmlDocument data, XmlElement mail)
        {
            Record record = new Record
            {
                customer = byId(data, "customers/customer", mail.GetAttribute("customerId")),
                opportunity = byId(data, "opportunities/opportunity", mail.GetAttribute("opportunityId")),
                supplier = byId(data, "suppliers/supplier", mail.GetAttribute("supplierId")),
                project = byId(data, "projects/project", mail.GetAttribute("projectId")),
            };
            record.task = record.project == null ? null : byId(record.project, "task", mail.GetAttribute("taskId"));
            XmlElement owner = record.opportunity ?? record.supplier ?? record.customer;
            string contactId = mail.GetAttribute(record.opportunity != null ? "opportunityEmployeeId" : record.supplier != null ? "supplierEmployeeId" : "kmaId");
            record.contact = owner == null ? null : byId(owner, "contact", contactId);
            return record;
        }

        private static XmlElement byId(XmlNode parent, string path, string id)
        {
            return string.IsNullOrEmpty(id) || id == "-1" ? null : (XmlElement)parent.SelectSingleNode((parent is XmlDocument ? "/crm/" : "") + path + "[@id='" + id.Replace("'", "") + "']");
        }

        public static string nameOf(XmlElement element)
        {
            return element.Name == "contact" ? (element.GetAttribute("firstname") + " " + element.GetAttribute("lastname")).Trim() : element.GetAttribute("name");
        }

        public string name(string what)
        {
            XmlElement element = what == "customer" ? customer : what == "opportunity" ? opportunity : what == "supplier" ? supplier : what == "project" ? project : task;
            return element == null ? "" : nameOf(element);
        }

        /// <summary>Whether the asked field (x0: every field of the object) contains the pattern, ignoring case.</summary>
        public bool matches(string searchField, string pattern)
        {
            int field = int.TryParse(searchField, out int code) ? code % 10 : 0;
            string[] names = fields[kindOfFields];
            IEnumerable<string> asked = field == 0 ? names : field <= names.Length ? new[] { names[field - 1] } : new string[0];
            return asked.Any(n => searched.GetAttribute(n).IndexOf(pattern ?? "", StringComparison.OrdinalIgnoreCase) >= 0);
        }

        private static string id(XmlElement element) => element == null ? "-1" : element.GetAttribute("id");

        /// <summary>The contact's id and name where it belongs to this owner, else "-1" and "".</summary>
        private string contactId(XmlElement owner) => owner == null ? "-1" : id(contact);

        private string contactName(XmlElement owner) => owner != null && contact != null ? nameOf(contact) : "";

        public void appendResult(XmlElement answer)
        {
            List<string> attributes = new List<string> { "customerId", id(customer), "customerName", name("customer"),
                "kmaId", contactId(customer), "customerEmployeeName", contactName(customer),
                "projectId", id(project), "projectName", name("project"), "taskId", id(task), "taskName", name("task") };
            if (opportunity != null || supplier != null)
            {
                attributes.AddRange(new[] { "opportunityId", id(opportunity), "opportunityName", name("opportunity"),
                    "opportunityEmployeeId", contactId(opportunity), "opportunityEmployeeName", contactName(opportunity),
                    "supplierId", id(supplier), "supplierName", name("supplier"),
                    "supplierEmployeeId", contactId(supplier), "supplierEmployeeName", contactName(supplier) });
            }
            Program.add(answer, "searchResult", attributes.ToArray());
        }

        public void setIds(XmlElement stored)
        {
            stored.SetAttribute("customerId", id(customer));
            stored.SetAttribute("kmaId", contactId(customer));
            stored.SetAttribute("projectId", id(project));
            stored.SetAttribute("taskId", id(task));
            stored.SetAttribute("opportunityId", id(opportunity));
            stored.SetAttribute("opportunityEmployeeId", contactId(opportunity));
            stored.SetAttribute("supplierId", id(supplier));
            stored.SetAttribute("supplierEmployeeId", contactId(supplier));
        }
    }
}
