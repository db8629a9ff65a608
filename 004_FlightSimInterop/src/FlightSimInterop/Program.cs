using System;
using System.Windows.Forms;

namespace FlightSimInterop
{
    /// <summary>The start of the hardware connector: its main window does the whole start-up.</summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new RemoteHardwareForm());
        }
    }
}
