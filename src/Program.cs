using System;
using System.Windows.Forms;

namespace WelnoMex
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the launcher: GPLSManager does the whole run.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            new GPLSManager();
        }
    }
}
