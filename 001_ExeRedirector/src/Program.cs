/*
 * Starts the executable paired with the name this launcher runs under. It looks its own file name
 * up in a fixed table and starts the paired program through the shell, in the launcher's folder.
 * An unknown name or any exception shows an error dialog instead.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

namespace ExeRedirector
{
    class NamePair
    {
        public NamePair(string from, string to)
        {
            From = from;
            To = to;
        }

        public string From { get; }
        public string To { get; }
    }

    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                // Each pair maps a launcher file name to the executable it starts. Matching
                // ignores case, so "EDLAVO.EXE" still finds the second pair.
                var names = new[] {
                    new NamePair("ValraTro.exe", "ZenreVio-CDU.exe"),
                    new NamePair("EldaVo.exe", "ZenreVio-Display.exe"),
                    new NamePair("SolriRia.exe", "ZenreVio-MCP.exe"),
                    new NamePair("BrasaTor.exe", "ZenreVio-Panel.exe"),
                    new NamePair("ZenreVio.exe", "ZenreVio-System.exe"),
                    new NamePair("ProSimAudio.exe", "ZenreVio-Audio.exe"),
                };

                // CodeBase is a URI: its local path names this launcher's file and folder.
                var me = new Uri(Assembly.GetEntryAssembly().CodeBase).LocalPath;
                var myName = Path.GetFileName(me);
                if (names.All(n => n.From.ToLower() != myName.ToLower()))
                {
                    MessageBox.Show(null, $"Unrecognized executable name {myName}. Please check your shortcut.", myName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // First cannot throw here, because the check above already returned when no pair
                // matched. With duplicate names, the earliest pair wins.
                var toRun = names.First(n => n.From.Equals(myName, StringComparison.InvariantCultureIgnoreCase)).To;
                // The shell starts the target, and the new process runs in the launcher's folder.
                Process.Start(new ProcessStartInfo(toRun)
                {
                    WorkingDirectory = Path.GetDirectoryName(me),
                    UseShellExecute = true
                });
            }
            catch (Exception e)
            {
                MessageBox.Show(null, $"Unhandled exception: {e.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
