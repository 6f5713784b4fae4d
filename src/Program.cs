using System;
using System.IO;
using System.Windows.Forms;

namespace GroupLauncher
{
    /// <summary>
    /// Starts the main window on the groups saved in the user's application data folder.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GroupLauncher.dat")));
        }
    }
}
