using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// The dialogs are modal and share GPLS.db: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelnoMex.Tests
{
    /// <summary>
    /// Answers the modal forms that a call opens, as a user would.
    /// </summary>
    static class Modal
    {
        /// <summary>
        /// Runs p_action; each form it opens is handed to p_onForm, which must close it. Returns the forms seen.
        /// </summary>
        internal static List<Form> Answer(Action p_action, Action<Form> p_onForm)
        {
            List<Form> seen = new List<Form>();
            Exception error = null;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !seen.Contains(f));
                    if (form == null)
                        return;
                    seen.Add(form);
                    // Answered after the tick, so that a form it opens in turn is answered too.
                    form.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            p_onForm(form);
                        }
                        catch (Exception ex)
                        {
                            error = error ?? ex;
                            form.Close();
                        }
                    }));
                };
                timer.Start();
                p_action();
            }
            if (error != null)
                throw error;
            return seen;
        }

        internal static IEnumerable<Control> All(Control p_control)
        {
            return p_control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// The texts of all the form's controls, one a line.
        /// </summary>
        internal static string Texts(Form p_form)
        {
            return string.Join("\n", All(p_form).Select(c => c.Text));
        }

        /// <summary>
        /// Types the texts into the form's text boxes, in their order.
        /// </summary>
        internal static void Fill(Form p_form, params string[] p_texts)
        {
            List<TextBox> boxes = All(p_form).OfType<TextBox>().ToList();
            for (int i = 0; i < p_texts.Length; i++)
                boxes[i].Text = p_texts[i];
        }

        internal static void Press(Form p_form, string p_buttonText)
        {
            All(p_form).OfType<Button>().Single(b => b.Text == p_buttonText).PerformClick();
        }
    }
}
