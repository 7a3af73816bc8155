/*
 * Starts the Windows Forms application. When the major OS version is above 6, it first marks the
 * process as DPI-aware through user32. It then enables visual styles and runs the main form until
 * that form closes.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace QuateRen
{
    static class Program
    {
        [DllImport("user32.dll")]
        static extern bool SetProcessDPIAware();

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            if (Environment.OSVersion.Version.Major > 6)
            {
                SetProcessDPIAware();
            }
            Application.EnableVisualStyles();
            // This must be called before any window is created. false selects GDI text rendering
            // for controls that support both kinds.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());

        }
    }


}
