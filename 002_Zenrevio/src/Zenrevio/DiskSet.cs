using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using BeldaLor;
using CyvoTor;

namespace ZenreVio
{
    /// <summary>
    /// The main window of the server: it holds the licence flags and the profiling timers the
    /// systems read, shows the log, and hosts the services the client programs call.
    /// </summary>
    public class DiskSet : Form
    {
        public static DiskSet instance;
        /// <summary>Whole minutes since the start (PathTree eases its effects during the first 30).</summary>
        public static int minutes;
        /// <summary>Set while the window closes, so loops and callbacks stop.</summary>
        public static bool closing;
        public static List<string> logList => Log.entries;

        public bool rd;
        public bool commercial;
        public bool academic;
        public bool professional;
        public bool shutdownActive;

        public readonly ProcessTimer totalTimer = new ProcessTimer();
        public readonly ProcessTimer fastTimer = new ProcessTimer();
        public readonly ProcessTimer slowTimer = new ProcessTimer();
        public readonly ProcessTimer systemsTimer = new ProcessTimer();
        public readonly ProcessTimer hardwareTimer = new ProcessTimer();
        public readonly ProcessTimer ioElementsTimer = new ProcessTimer();
        public PerformanceCounter pc;
        public PerformanceCounter pc2;

        private readonly ListBox logBox = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly Timer minuteTimer = new Timer { Interval = 60000 };
        private readonly Timer logTimer = new Timer { Interval = 500 };

        public DiskSet()
        {
            instance = this;
            Text = "ZenreVio-System";
            ClientSize = new System.Drawing.Size(800, 500);
            Controls.Add(logBox);
            minuteTimer.Tick += (s, e) => minutes++;
            logTimer.Tick += (s, e) => ShowLog();
            minuteTimer.Start();
            logTimer.Start();
            // The licence stands before everything the server runs; no key is held here, so the
            // check refuses and the start ends.
            new LicenseCheck(PackageEnum.Zenrevio, null, null, ObdeTro.ProtocolData.version);
        }

        /// <summary>Reports a driver's connection state on its node of the hardware tree.</summary>
        public static void GenerateAssistant(TreeNode node, string text, bool error)
        {
            Log.setInfoNode(node, text);
        }

        /// <summary>Adds the log lines written since the last call to the list.</summary>
        private void ShowLog()
        {
            lock (Log.entries)
                for (int i = logBox.Items.Count; i < Log.entries.Count; i++)
                    logBox.Items.Add(Log.entries[i]);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            closing = true;
            base.OnFormClosing(e);
        }
    }
}
