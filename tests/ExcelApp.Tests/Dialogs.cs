using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ExcelApp.Tests
{
    /// <summary>
    /// Runs a job that may show windows, as a user at the screen would: every message box is read and
    /// closed, and each other form is handed once to the test's script.
    /// </summary>
    internal static class Dialogs
    {
        internal static List<string> Run(Action job, Action<Form> script = null)
        {
            var messages = new List<string>();
            var seen = new HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Mono's message box keeps its text in this field.
                    var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        messages.Add((string)text.GetValue(form));
                        form.Close();
                    }
                    else if (seen.Add(form) && script != null)
                    {
                        // Run from the form's message loop, not from this tick, so that the timer
                        // goes on ticking while the script's clicks show message boxes.
                        form.BeginInvoke(new Action(() => script(form)));
                    }
                }
            };
            timer.Start();
            try
            {
                job();
            }
            finally
            {
                timer.Dispose();
            }

            return messages;
        }
    }
}
