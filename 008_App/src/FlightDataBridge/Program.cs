using System;
using System.Windows.Forms;

namespace FlightDataBridge
{
    /// <summary>The start of the FlightDataBridge build: its main window does the whole start-up.</summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
