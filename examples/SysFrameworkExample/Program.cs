/*
 * Calls each SysFramework dialog once, in order: a yes/no question whose returned DialogResult is
 * printed to the console, then a long message, the about box with product details, and finally a
 * prerequisite check built from a Requisite object.
 */
using System;
using System.Windows.Forms;
using SysFramework.Tools;

namespace SysFrameworkExample
{
    /// <summary>
    /// Shows the SysFramework SDK's dialogs once each, as a caller of the SDK would.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms dialogs must run on a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();

            DialogResult answer = SysUtil.ShowAlert("Example Company", "Example Product", "Save the changes before closing?",
                "Read the help", "http://localhost/help", Choice.YESNO, IconType.QUESTION);
            Console.WriteLine("ShowAlert answered: " + answer);

            // Builds a header plus 40 numbered lines (41 lines in all), so the long-alert call
            // gets text spanning many lines.
            string notes = "Release notes:";
            for (int i = 1; i <= 40; i++)
                notes += Environment.NewLine + "- change " + i;
            SysUtil.ShowLongAlert("Example Company", "Example Product", notes, Choice.OK, IconType.INFORMATION);

            SysUtil.ShowAboutUs(new AboutUsParams
            {
                CompanyName = "Example Company",
                ProductName = "Example Product",
                ProductVersion = "1.0.0.0",
                ProductWebSite = "http://localhost/",
                Resource_ContactSupport = "http://localhost/support",
                Resource_PrinoVexWarning = "This program is protected by copyright law."
            });

            Requisite requisite = new Requisite { CompanyName = "Example Company", ProductName = "Example Product", Outlook = true, FrameWork35 = true };
            SysUtil.CheckPrerequisite(requisite, true);
        }
    }
}
