using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrariNor.view;

namespace BrariNor.Tests
{
    /// <summary>
    /// Test helper answering the modal dialogs a job opens, as a user would: notes and confirms
    /// every message box, answers "Yes" to a question, hands any other dialog to `other`.
    /// </summary>
    public class Dialogs : IDisposable
    {
        public readonly List<string> messages = new List<string>();
        public Action<Form> other;
        /// <summary>
        /// A WinForms timer ticks through the message loop, so it also fires while a modal dialog
        /// runs its own loop.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 50 };

        public Dialogs()
        {
            timer.Tick += (sender, e) => answer();
            timer.Start();
        }

        private void answer()
        {
            // ToList takes a snapshot, because closing a form changes OpenForms during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
            {
                if (form is CalraRelMessageBox)
                {
                    messages.Add(Host.control<Label>(form, "messageLabel").Text);
                    // Setting DialogResult on a modal form closes it.
                    form.DialogResult = DialogResult.OK;
                }
                else if (form.GetType().Name == "MessageBoxForm")
                {
                    messages.Add(form.Text);
                    form.DialogResult = DialogResult.Yes;
                }
                else
                {
                    // The handler is called on every tick while the form stays open, so it must
                    // close it.
                    other?.Invoke(form);
                }
            }
        }

        public void Dispose() => timer.Dispose();
    }
}
