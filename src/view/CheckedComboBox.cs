/*
 * Extends ComboBox so that opening it shows a borderless CheckedListBox inside a ToolStripDropDown
 * placed just below the box. Items, CheckedItems and CheckOnClick pass straight through to that
 * list. Every check change rebuilds the box's Text from the display texts of the checked items.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrariNor.view
{
    /// <summary>
    /// ComboBox, deren Aufklappliste abhakbare Einträge hat. Der Text zeigt die Namen der
    /// abgehakten Einträge, getrennt durch ValueSeparator.
    /// </summary>
    public class CheckedComboBox : ComboBox
    {
        private readonly CheckedListBox list = new CheckedListBox();
        private readonly ToolStripDropDown dropDown = new ToolStripDropDown();

        public CheckedComboBox()
        {
            this.list.BorderStyle = BorderStyle.None;
            this.list.ItemCheck += new ItemCheckEventHandler(this.listItemCheck);
            ToolStripControlHost host = new ToolStripControlHost(this.list);
            // AutoSize is off on both the host and the dropdown so that OnDropDown can size them
            // by hand to fit the list.
            host.AutoSize = false;
            host.ControlAlign = System.Drawing.ContentAlignment.TopLeft;
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            this.dropDown.Padding = Padding.Empty;
            this.dropDown.AutoSize = false;
            this.dropDown.Items.Add(host);
        }

        public bool CheckOnClick
        {
            get { return this.list.CheckOnClick; }
            set { this.list.CheckOnClick = value; }
        }

        public string ValueSeparator { get; set; } = ", ";

        /// <summary>
        /// This hides ComboBox.Items, so items added through this property go to the checked list,
        /// not to the base ComboBox's list.
        /// </summary>
        public new CheckedListBox.ObjectCollection Items
        {
            get { return this.list.Items; }
        }

        public CheckedListBox.CheckedItemCollection CheckedItems
        {
            get { return this.list.CheckedItems; }
        }

        protected override void OnDisplayMemberChanged(EventArgs e)
        {
            base.OnDisplayMemberChanged(e);
            this.list.DisplayMember = this.DisplayMember;
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            this.list.Font = this.Font;
            this.list.IntegralHeight = false;
            this.list.Width = this.Width;
            // Shows between one and MaxDropDownItems rows. For example, 12 items with
            // MaxDropDownItems 8 and ItemHeight 15 give 8*15+4 = 124 pixels. An empty list still
            // gets one row.
            this.list.Height = Math.Max(1, Math.Min(this.list.Items.Count, this.MaxDropDownItems)) * this.list.ItemHeight + 4;
            this.dropDown.Items[0].Size = this.list.Size;
            // The dropdown is two pixels wider and four taller than the list, and opens at the
            // box's bottom-left corner.
            this.dropDown.Size = new System.Drawing.Size(this.list.Width + 2, this.list.Height + 4);
            this.dropDown.Show(this, 0, this.Height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.dropDown.Dispose();
                this.list.Dispose();
            }
            base.Dispose(disposing);
        }

        private void listItemCheck(object sender, ItemCheckEventArgs e)
        {
            List<string> names = new List<string>();
            for (int i = 0; i < this.list.Items.Count; i++)
            {
                // ItemCheck fires before the new state is stored, so the clicked item's state
                // comes from e.NewValue and the others' states come from the list.
                bool isChecked = i == e.Index ? e.NewValue == CheckState.Checked : this.list.GetItemChecked(i);
                if (isChecked)
                {
                    names.Add(this.list.GetItemText(this.list.Items[i]));
                }
            }
            this.Text = string.Join(this.ValueSeparator, names);
        }
    }
}
