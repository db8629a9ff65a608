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
            Application.Run(new DiskSet());
        }
    }
}
