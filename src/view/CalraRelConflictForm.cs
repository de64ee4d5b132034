/*
 * Lists calendar conflicts in a grid bound to the list given to the constructor, and lets the user
 * tick per row which side to take. Clicking a cell fills the two groups below with the Outlook
 * appointment and the CalraRel node of that row. The grid writes the ticks straight into the list
 * objects, so getResults hands the same objects back with the choices once the buttons have closed
 * the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrariNor.view
{
    public partial class CalraRelConflictForm : CalraRelForm
    {

        public CalraRelConflictForm(List<model.CalraRelConflict> konfliktliste)
        {
            this.InitializeComponent();
            // Replaces the design-time type binding with the real list, so the checkbox columns
            // edit these objects.
            calraRelConflictBindingSource.DataSource = konfliktliste;
        }

        private void resolve_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form and returns OK to the ShowDialog caller.
            this.DialogResult = DialogResult.OK;
        }

        private void cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            model.CalraRelConflict calraRelConflict = (model.CalraRelConflict)this.dataGridView.CurrentRow.DataBoundItem;
            if (calraRelConflict.olItem != null)
            {
                this.setOLItemForm(calraRelConflict.olItem);
            }
            else
            {
                // Clears all Outlook fields when this side is missing, so a previously shown row
                // does not linger.
                this.subjectOL.Text = this.cityOL.Text = this.beginnOL.Text = this.endOL.Text = this.messageOL.Text = "";
            }
            if (calraRelConflict.calraRelItem != null)
            {
                this.setCalraRelItemForm(calraRelConflict.calraRelItem);
            }
            else
            {
                this.tSubject.Text = this.tCity.Text = this.tBeginn.Text = this.tEnd.Text = this.tMessage.Text = "";
            }
        }

        /// <summary>
        /// Gibt die CalraRelConflict-Objekte mit entsprechend eingetragener Benutzerentscheidung zurück.
        /// </summary>
        /// <returns>Die entsprechenden CalraRelConflict-Objekte</returns>
        public IList<model.CalraRelConflict> getResults()
        {
            // The cast holds because the binding source still holds the constructor's List.
            return (IList<model.CalraRelConflict>)this.calraRelConflictBindingSource.List;
        }

        public void setOLItemForm(Microsoft.Office.Interop.Outlook.AppointmentItem olItem)
        {
            this.subjectOL.Text = olItem.Subject;
            this.cityOL.Text = olItem.Location;
            // "g" gives the culture's short date and short time, matching the layout of the date
            // mask.
            this.beginnOL.Text = olItem.Start.ToString("g");
            this.endOL.Text = olItem.End.ToString("g");
            this.messageOL.Text = BrariNor.control.BrariNorSession.SanitizeForXml(olItem.Body);
        }

        public void setCalraRelItemForm(System.Xml.XmlNode calraRelItem)
        {
            // The node must carry subject, location, start, end and body attributes, as each Value
            // is read from GetNamedItem without a null check; start and end are shown as stored.
            this.tSubject.Text = calraRelItem.Attributes.GetNamedItem("subject").Value;
            this.tCity.Text = calraRelItem.Attributes.GetNamedItem("location").Value;
            this.tBeginn.Text = calraRelItem.Attributes.GetNamedItem("start").Value;
            this.tEnd.Text = calraRelItem.Attributes.GetNamedItem("end").Value;
            this.tMessage.Text = calraRelItem.Attributes.GetNamedItem("body").Value;
        }
    }
}
