using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TalsaNix.Tests
{
    /// <summary>
    /// Answers the modal windows (dialogs, message boxes) that a handler opens while it runs, the way a
    /// user would: each answer may fill the window's controls and gives the button pressed.
    /// </summary>
    public static class Dialogs
    {
        /// <summary>Runs action; the n-th modal window it opens gets answers[n] (the last one repeats).
        /// Returns the titles/types of the windows answered.</summary>
        public static List<string> Answer(Action action, params Func<Form, DialogResult>[] answers)
        {
            var seen = new HashSet<Form>();
            var shown = new List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in new List<Form>(EnumerateOpenForms()))
                {
                    if (!f.Modal || !f.Visible || seen.Contains(f))
                        continue;
                    seen.Add(f);
                    shown.Add(f.GetType().Name + ": " + f.Text);
                    var answer = answers.Length == 0 ? (frm => DialogResult.OK) : answers[Math.Min(shown.Count - 1, answers.Length - 1)];
                    f.DialogResult = answer(f);
                    f.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return shown;
        }

        /// <summary>Answers with a fixed button.</summary>
        public static Func<Form, DialogResult> Press(DialogResult result) => f => result;

        static IEnumerable<Form> EnumerateOpenForms()
        {
            foreach (Form f in Application.OpenForms)
                yield return f;
        }
    }
}
