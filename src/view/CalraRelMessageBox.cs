/*
 * Builds a modal dialog from a message and a caption: the text label and an OK button stack in a
 * single-column panel, and the form grows and shrinks to fit it. The static show methods create
 * the box, show it modally and dispose it once it closes, while subclasses reuse the protected
 * constructor.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BrariNor.view
{
    /// <summary>Meldungsfenster von BrariNor: ein Text und ein OK-Knopf.</summary>
    public class CalraRelMessageBox : CalraRelForm
    {
        /// <summary>
        /// Protected so that derived boxes can reach the label.
        /// </summary>
        protected readonly Label messageLabel;
        private readonly Button okButton;

        protected CalraRelMessageBox(string text, string caption)
        {
            this.Text = caption;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Padding = new Padding(12);

            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.FlowDirection = FlowDirection.TopDown;
            // No wrapping keeps label and button in one column, the button under the text.
            panel.WrapContents = false;
            panel.AutoSize = true;
            panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            this.messageLabel = new Label();
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Text = text;
            // Höhe des umbrochenen Textes selbst messen: AutoSize mit MaximumSize rechnet nur eine Zeile.
            this.messageLabel.Size = TextRenderer.MeasureText(text, this.messageLabel.Font, new Size(500, 0), TextFormatFlags.WordBreak);
            panel.Controls.Add(this.messageLabel);

            this.okButton = new Button();
            this.okButton.Name = "okButton";
            this.okButton.Text = "OK";
            // The OK result closes the modal dialog when the button is pressed.
            this.okButton.DialogResult = DialogResult.OK;
            panel.Controls.Add(this.okButton);

            this.Controls.Add(panel);
            // Enter presses OK as well.
            this.AcceptButton = this.okButton;
        }

        public static void show(string text)
        {
            // The caption defaults to BrariNor.
            show(text, "BrariNor");
        }

        public static void show(string text, string caption)
        {
            using (CalraRelMessageBox box = new CalraRelMessageBox(text, caption))
            {
                box.ShowDialog();
            }
        }
    }
}
