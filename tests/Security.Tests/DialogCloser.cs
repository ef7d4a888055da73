using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Security.Tests
{
    /// <summary>
    /// Answers the dialogs that a job opens, so that no test waits for a user: every message box
    /// is answered Yes (its text is kept in Shown), a file dialog titled "Choose License File
    /// Location" saves to SaveAs, and any other form is handed to OnForm.
    /// </summary>
    internal sealed class DialogCloser : IDisposable
    {
        public readonly List<string> Shown = new List<string>();
        public readonly List<Form> Forms = new List<Form>();
        public string SaveAs;
        public Action<Form> OnForm = form => form.Close();

        private readonly Timer timer = new Timer { Interval = 50 };
        private readonly HashSet<Form> handled = new HashSet<Form>();

        public DialogCloser()
        {
            timer.Tick += (sender, e) => Answer();
            timer.Start();
        }

        private void Answer()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && handled.Add(f)).ToList())
            {
                var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    Shown.Add((string)text.GetValue(form));
                    form.BeginInvoke((Action)(() => form.DialogResult = DialogResult.Yes));
                }
                else if (form.Text == "Choose License File Location")
                {
                    var fileName = Find<ComboBox>(form).First(c => c.Text.EndsWith(".lic", StringComparison.Ordinal));
                    fileName.Text = SaveAs;
                    Find<Button>(form).First(b => b.Text == "Save").PerformClick();
                }
                else
                {
                    Forms.Add(form);
                    OnForm(form);
                }
            }
        }

        /// <summary>
        /// Runs the UI thread's messages until a message box with the text has been answered.
        /// </summary>
        public void WaitFor(string text)
        {
            var watch = Stopwatch.StartNew();
            while (!Shown.Contains(text) && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
            }

            Application.DoEvents();
        }

        private static IEnumerable<T> Find<T>(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is T found)
                {
                    yield return found;
                }

                foreach (var inner in Find<T>(control))
                {
                    yield return inner;
                }
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
