/*
 * Drives SysUtil's dialogs and helpers and the movable SysFramework controls the way a user would.
 * Dialog tests make their calls inside Modal.Answer, whose callback presses a button or ticks a
 * box on each form as it opens, and then inspect the returned forms through their control texts.
 * Clicks and mouse moves are simulated by invoking the controls' non-public event methods through
 * Raise. Some tests rely on Unix tools (/bin/sh, chmod, /bin/sleep) and temp files, and those that
 * write files next to the application delete them in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SysFramework.Tools;
using SysFramework.Tools.SysPanel;
using Xunit;

namespace WelnoMex.Tests
{
    public class SysUtilTests
    {
        /// <summary>
        /// Looks up a non-public instance method by name and exact parameter type, the runtime type
        /// of p_args, and invokes it on the control, so the event runs without real input.
        /// </summary>
        private static void Raise(Control p_control, string p_method, EventArgs p_args)
        {
            p_control.GetType().GetMethod(p_method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { p_args.GetType() }, null).Invoke(p_control, new object[] { p_args });
        }

        [Fact]
        public void ShowAlertShowsWhatItWasGivenReturnsTheButtonPressedAndOpensItsLink()
        {
            string opened = Path.Combine(Path.GetTempPath(), "sysutil-link-opened");
            string script = Path.Combine(Path.GetTempPath(), "sysutil-link.sh");
            File.Delete(opened);
            // Opening the link must end up running this script, which creates the marker file; the
            // test later waits for that marker.
            File.WriteAllText(script, "#!/bin/sh\ntouch " + opened + "\n");
            Process.Start("chmod", "+x " + script).WaitForExit();
            // Presses are used in form order: OK on the plain alert, No on yes/no, No on the
            // no-only alert, Yes on the linked one; results keep the returns in the same order.
            Queue<string> presses = new Queue<string>(new[] { "OK", "No", "No", "Yes" });
            DialogResult[] results = new DialogResult[4];

            List<Form> forms = Modal.Answer(() =>
            {
                results[0] = SysUtil.ShowAlert("Caption", "Plain message");
                results[1] = SysUtil.ShowAlert("Caption", "Yes or no?", Choice.YESNO, IconType.QUESTION);
                results[2] = SysUtil.ShowAlert("Company", "Product", "Only no", Choice.NO, IconType.ERROR);
                results[3] = SysUtil.ShowAlert("Company", "Product", "See the link", "Open it", script, Choice.YES, IconType.WARNING);
            }, f =>
            {
                // Every visible link is clicked before the button is pressed; only the fourth call
                // passes link text and a target.
                foreach (LinkLabel link in Modal.All(f).OfType<LinkLabel>().Where(l => l.Visible))
                    Raise(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
                Modal.Press(f, presses.Dequeue());
            });

            Assert.Equal(new[] { DialogResult.OK, DialogResult.No, DialogResult.No, DialogResult.Yes }, results);
            // Sorted descending, so "Yes" comes before "No" whatever order the buttons have in the
            // control tree.
            Assert.Equal(new[] { "Yes", "No" }, Modal.All(forms[1]).OfType<Button>().Select(b => b.Text).OrderByDescending(t => t));
            Assert.Contains("Plain message", Modal.Texts(forms[0]));
            // Texts joins with newlines, so this needs a control whose text ends with the caption
            // and is followed by another control.
            Assert.Contains("Caption\n", Modal.Texts(forms[1]));
            Assert.Contains("Company", Modal.Texts(forms[2]));
            Assert.Contains("Open it", Modal.Texts(forms[3]));
            // Polls for up to five seconds in 100 ms steps, because the script runs in a separate
            // process.
            for (int waited = 0; !File.Exists(opened) && waited < 5000; waited += 100)
                Thread.Sleep(100);
            Assert.True(File.Exists(opened));
        }

        [Fact]
        public void ShowLongAlertShowsTheMessageInAReadOnlyScrollingBox()
        {
            string message = string.Join(Environment.NewLine, Enumerable.Range(1, 100).Select(i => "Line " + i));

            List<Form> forms = Modal.Answer(() => SysUtil.ShowLongAlert("Company", "Product", message, Choice.OK, IconType.INFORMATION), f => Modal.Press(f, "OK"));

            TextBox box = Modal.All(Assert.Single(forms)).OfType<TextBox>().Single();
            Assert.Contains("Line 100", box.Text);
            Assert.True(box.Multiline && box.ReadOnly);
            Assert.Equal(ScrollBars.Vertical, box.ScrollBars);
        }

        [Fact]
        public void ShowAboutUsShowsWhatItWasGivenAndTheCurrentYearWhereNoneIs()
        {
            // Read once before the dialogs open; calls without a year must show this one, while
            // the call given 2001 must show 2001.
            string year = DateTime.Now.Year.ToString();

            List<Form> forms = Modal.Answer(() =>
            {
                SysUtil.ShowAboutUs("Company", "Product", "1.2", "http://localhost/site");
                SysUtil.ShowAboutUs("Product", "1.2", "http://localhost/site");
                SysUtil.ShowAboutUs("Product", "1.2", "http://localhost/site", 2001);
                // With IsReseller set, the company and website must be hidden and the FAQ link and
                // warning shown instead.
                SysUtil.ShowAboutUs(new AboutUsParams { CompanyName = "Company", ProductName = "Product", ProductWebSite = "http://localhost/site",
                    IsReseller = true, Resource_PrinoVexFAQs = "http://localhost/faq", Resource_PrinoVexWarning = "A warning" });
            }, f => Modal.Press(f, "OK"));

            Assert.Equal(4, forms.Count);
            Assert.All(forms, f => Assert.Contains("Product", Modal.Texts(f)));
            Assert.Contains("Version 1.2", Modal.Texts(forms[0]));
            Assert.Contains("© " + year + " Company", Modal.Texts(forms[0]));
            Assert.Contains("http://localhost/site", Modal.Texts(forms[0]));
            Assert.Contains("© " + year, Modal.Texts(forms[1]));
            Assert.Contains("© 2001", Modal.Texts(forms[2]));
            Assert.DoesNotContain("Company", Modal.Texts(forms[3]));
            Assert.DoesNotContain("http://localhost/site", Modal.Texts(forms[3]));
            Assert.Contains("http://localhost/faq", Modal.Texts(forms[3]));
            Assert.Contains("A warning", Modal.Texts(forms[3]));
        }

        [Fact]
        public void CheckPrerequisiteOnceStopsAfterDoNotShowAgainAndOtherwiseShowsEveryTime()
        {
            // Backslash-joined path next to the application; it is deleted first and again in the
            // finally block so no run inherits it.
            string file = Application.StartupPath + "\\Prerequisite.txt";
            File.Delete(file);
            Requisite requisite = new Requisite { ProductName = "Product", Outlook = true, FrameWork35 = true };
            try
            {
                List<Form> forms = Modal.Answer(() =>
                {
                    // Four calls but three forms expected: with false nothing is written even with
                    // the box ticked, with true the ticked box writes the file, so the next true
                    // call shows nothing, while false shows the form anyway.
                    SysUtil.CheckPrerequisite(requisite, false);
                    Assert.False(File.Exists(file));
                    SysUtil.CheckPrerequisite(requisite, true);
                    Assert.True(File.Exists(file));
                    SysUtil.CheckPrerequisite(requisite, true);
                    SysUtil.CheckPrerequisite(requisite, false);
                }, f =>
                {
                    Modal.All(f).OfType<CheckBox>().Single(c => c.Text == "Do not show again").Checked = true;
                    Modal.Press(f, "OK");
                });

                Assert.Equal(3, forms.Count);
                // Only Outlook and FrameWork35 are set, and the list must show exactly those, in
                // that order.
                Assert.Equal(new[] { "Outlook", ".Net Framework 3.5" }, Modal.All(forms[0]).OfType<ListBox>().Single().Items.Cast<string>());
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void FindAndKillProcessEndsARunningProcessByItsWholeNameOnly()
        {
            string sleeper = Path.Combine(Path.GetTempPath(), "sysutilsleeper");
            // A copy whose name only starts with the searched name must not be killed, so the
            // match is on the whole process name.
            File.Copy("/bin/sleep", sleeper + "longer", true);
            Process other = Process.Start(sleeper + "longer", "60");
            Assert.False(SysUtil.FindAndKillProcess("sysutilsleeper"));
            Assert.False(other.HasExited);

            File.Copy("/bin/sleep", sleeper, true);
            Process process = Process.Start(sleeper, "60");
            // The exact name is found and ended; a second search then finds nothing and returns
            // false, while the longer-named process is still running.
            Assert.True(SysUtil.FindAndKillProcess("sysutilsleeper"));
            Assert.True(process.WaitForExit(5000));
            Assert.False(other.HasExited);
            Assert.False(SysUtil.FindAndKillProcess("sysutilsleeper"));
            other.Kill();
        }

        [Fact]
        public void IsFullVersionIsFalseWithoutReleaseTxtAndWithoutItsHashedPartner()
        {
            // Release.Txt sits beside SysUtil's assembly; with it absent IsFullVersion is false,
            // and writing it alone still leaves it false.
            string release = Path.GetDirectoryName(typeof(SysUtil).Assembly.Location) + @"\Release.Txt";
            File.Delete(release);
            Assert.False(SysUtil.IsFullVersion());

            File.WriteAllText(release, "release");
            try
            {
                Assert.False(SysUtil.IsFullVersion());
            }
            finally
            {
                File.Delete(release);
            }
        }

        [Fact]
        public void MovableControlsDragTheirFormOnlyWhenMovableAndRaiseMouseMove()
        {
            // Each of the four control types is tried with Movable both true and false, on a form
            // placed at (100,100).
            Func<Control>[] controls =
            {
                () => new MovablePanel(), () => new SysFramework.Tools.SysPanel.SysPanel(),
                () => new SysFramework.Tools.SysLabel.SysLabel(), () => new SysFramework.Tools.SysButton.SysLabel()
            };
            foreach (Func<Control> create in controls)
                foreach (bool movable in new[] { true, false })
                    using (Form form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(100, 100) })
                    {
                        Control control = create();
                        int moves = 0;
                        control.MouseMove += (s, e) => moves++;
                        control.GetType().GetProperty("Movable").SetValue(control, movable);
                        form.Controls.Add(control);

                        // Press at (5,5), then move to (25,15) with the left button held: a shift
                        // of (20,10), so a movable control brings the form to (120,110) and
                        // otherwise it stays put.
                        Raise(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                        Raise(control, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 25, 15, 0));

                        Assert.Equal(movable ? new Point(120, 110) : new Point(100, 100), form.Location);
                        // MouseMove is still raised exactly once whether or not the control moved
                        // the form.
                        Assert.Equal(1, moves);
                    }
        }
    }
}
