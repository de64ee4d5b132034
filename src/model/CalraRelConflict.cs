/*
 * Pairs an Outlook appointment with a CalraRel appointment held as an XML node, plus the user's
 * takeOL/takeCalraRel choice, and builds a one-line summary of each side for display.
 */
using System.Xml;
using Microsoft.Office.Interop.Outlook;

namespace BrariNor.model
{
    /// <summary>
    /// Ein Konflikt der Kalender-Synchronisation: der Outlook-Termin und der CalraRel-Termin (jede
    /// Seite kann fehlen) und die Entscheidung des Benutzers, welche Seite gilt.
    /// </summary>
    public class CalraRelConflict
    {
        public CalraRelConflict(AppointmentItem olItem, XmlNode calraRelItem)
        {
            this.olItem = olItem;
            this.calraRelItem = calraRelItem;
        }

        public AppointmentItem olItem { get; set; }

        public XmlNode calraRelItem { get; set; }

        public bool takeOL { get; set; }

        public bool takeCalraRel { get; set; }

        public string infoOL
        {
            get
            {
                // Start and end use the current culture's short general date format; a missing
                // Outlook side gives an empty string.
                return olItem == null ? "" : olItem.Subject + " (" + olItem.Start.ToString("g") + " - " + olItem.End.ToString("g") + ")";
            }
        }

        public string infoCalraRel
        {
            get
            {
                if (calraRelItem == null)
                {
                    return "";
                }
                // Attribute values are shown as stored; a missing attribute adds nothing, so the
                // text can read " ( - )".
                return calraRelItem.Attributes.GetNamedItem("subject")?.Value + " (" + calraRelItem.Attributes.GetNamedItem("start")?.Value + " - " + calraRelItem.Attributes.GetNamedItem("end")?.Value + ")";
            }
        }
    }
}
