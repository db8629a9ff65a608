using System;
using System.Windows.Forms;

namespace ZenreVio
{
    /// <summary>The start of the cockpit-systems server: its main window does the whole start-up.</summary>
    internal static class SystemStart
    {
        [STAThread]
        private static void Main()
        {
            // The server reads its splash and settings from its own folder, as when started from its shortcut.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Application.Run(new DiskSet());
        }
    }
}
