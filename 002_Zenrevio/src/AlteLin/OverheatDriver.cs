/*
 * A panel driver that owns a shared status tree node, a settable backlight flag and an
 * update-request flag. Nested writer classes handle USB output. Each UsbWriter starts its own
 * background thread when it is constructed, and keeps a queue, a pending byte list and an
 * auto-reset signal for handing data to that thread. SimBoxWriter adds per-board lookup tables
 * keyed by entity or byte, plus state for lamps, switches, gauges and displays.
 */
using System;
using System.Collections.Generic;
namespace AlteLin {
    using System.Windows.Forms;
    using CyvoTor;
    using BeldaLor;
    using ObdeTro;
    using System.Runtime.CompilerServices;
    partial class OverheatDriver : IPanelView, IDeviceNotifier {
        /// <summary>
        /// Static, so every OverheatDriver object sees the same reference, and it starts as null.
        /// </summary>
        static private OverheatDriver instance = null;
        /// <summary>
        /// Static and writable, so a change here affects every user of the class at once.
        /// </summary>
        private static int defaultDelay = 500;
        /// <summary>
        /// Returns the existing statusNode on every call instead of building a new node, so all
        /// callers share and change one node.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public TreeNode CreateTreeNode() {
            return statusNode;
        }
        /// <summary>
        /// Always reports the panel as active, whatever its state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public bool IsActive() { return true; }
        [MethodImpl(MethodImplOptions.NoInlining)] public void ApplyColorMap(Dictionary<IndicatorColor, int[]> colors) { }
        /// <summary>
        /// Only sets updateRequested. Calling it again before the flag is cleared has no extra
        /// effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RequestUpdate() { updateRequested = true; }
        private partial class UsbWriter {
            string deviceName;
            System.Threading.Thread writerThread;
            byte[] state = new byte[256];
            System.Collections.Generic.List<byte> pending = new System.Collections.Generic.List<byte>();
            internal byte[] outputBuffer;
            public event StoppedHandler Stopped;
            public delegate void StoppedHandler();
            readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
            /// <summary>
            /// Auto-reset, so each Set releases at most one waiting thread and then resets. Several
            /// Sets before a wait count as a single wake-up.
            /// </summary>
            System.Threading.EventWaitHandle writeSignal = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.AutoReset);
            /// <summary>
            /// Holds whole byte arrays, so reports are kept as separate units rather than merged
            /// into one stream.
            /// </summary>
            System.Collections.Generic.Queue<byte[]> queue = new System.Collections.Generic.Queue<byte[]>();
            byte[] lastSent;
            byte reportId;
            int writeLength;
            int readLength;
            /// <summary>
            /// Starts at DateTime.MinValue, so any elapsed-time check against it treats the device
            /// as never written.
            /// </summary>
            internal System.DateTime lastWrite = System.DateTime.MinValue;
            internal DeviceHost.DeviceHandle device;
            internal bool isOpen;
            internal bool isStopping;
            /// <summary>
            /// Fields and outputBuffer are assigned before the thread starts, so WriteLoop sees
            /// them already set. The report id is cast to byte and keeps only the low eight bits,
            /// so 256 gives 0 and 257 gives 1.
            /// </summary>
            internal UsbWriter(string name, int readSize, int writeSize, int report) {
                deviceName = name; writeLength = writeSize; readLength = readSize;
                reportId = (byte)report; outputBuffer = AllocateBuffer();
                writerThread = new System.Threading.Thread(WriteLoop);
                // As a background thread it does not keep the process alive once the foreground
                // threads exit.
                writerThread.Name = "Cymelor USB " + name + " writer";writerThread.IsBackground = true;
                writerThread.Start();
            }
            [MethodImpl(MethodImplOptions.NoInlining)] public virtual void Refresh() { }
            /// <summary>
            /// Passes null to WriteBytes rather than an empty array.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)] internal void WriteEmpty() { WriteBytes(null); }
            [MethodImpl(MethodImplOptions.NoInlining)] internal virtual void Prepare() { }
            /// <summary>
            /// Overridable. The base version just passes a fixed code to SetState.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)] internal virtual void OnStop() { SetState(5); }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBacklight(bool on) {
            _LdyZj7UWMuWApi5LHaFwbAMbLUe = on;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnAddressChanged(HardwareAddress address, bool selected, bool blink) { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Vendor { get { return "CymeLor"; } }
        private partial class SimBoxWriter : UsbWriter {
            bool isConnected;
            bool isConfigured;
            bool backlightOn;
            /// <summary>
            /// Holds one entry per entity. Writing the same key again replaces the value instead of
            /// adding a duplicate.
            /// </summary>
            System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, bool> lampStates = new System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, bool>();
            bool isPowered;
            System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, double> displayValues = new System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, double>();
            System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, int> switchPositions = new System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, int>();
            System.Collections.Generic.Dictionary<byte, System.Collections.Generic.List<byte>> pendingBytes = new System.Collections.Generic.Dictionary<byte, System.Collections.Generic.List<byte>>();
            /// <summary>
            /// The static name tables are shared by every SimBoxWriter instance, so filling them
            /// once serves all devices.
            /// </summary>
            static private System.Collections.Generic.Dictionary<byte, string> boardNames;
            static private System.Collections.Generic.Dictionary<byte, string> portNames;
            static private System.Collections.Generic.Dictionary<byte, string> inputNames;
            static private System.Collections.Generic.Dictionary<byte, string> outputNames;
            static private System.Collections.Generic.Dictionary<byte, string> lampNames;
            static private System.Collections.Generic.Dictionary<byte, string> switchNames;
            static private System.Collections.Generic.Dictionary<byte, string> gaugeNames;
            static private System.Collections.Generic.Dictionary<byte, string> displayNames;
            private System.DateTime lastRefresh = System.DateTime.MinValue;
            /// <summary>
            /// Nullable, so null means no brightness has been recorded yet, which is different from
            /// a brightness of zero.
            /// </summary>
            private System.Nullable<int> lastBrightness;
            private System.DateTime lastInputTime;
            private System.DateTime lastOutputTime;
            static private System.Collections.Generic.Dictionary<byte, string> encoderNames;
            static private System.Collections.Generic.Dictionary<byte, string> knobNames;
            static private System.Collections.Generic.Dictionary<byte, System.Collections.Generic.Dictionary<byte, string>> namesByBoard;
            static private System.Collections.Generic.Dictionary<byte, System.Collections.Generic.Dictionary<int, int>> channelMap;
            static private System.Collections.Generic.Dictionary<byte, string> extraNames;
            bool needsRefresh;
            LedState ledState = new LedState();
            SwitchState switchState = new SwitchState();
            DisplayState displayState = new DisplayState();
            GaugeState gaugeState = new GaugeState();
            /// <summary>
            /// Pending outputs are indexed by three byte keys, while sentOutputs uses two.
            /// Comparing them needs the extra pending level flattened first.
            /// </summary>
            System.Collections.Generic.Dictionary<byte, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.Dictionary<byte, byte[]>>> pendingOutputs = new System.Collections.Generic.Dictionary<byte, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.Dictionary<byte, byte[]>>>();
            System.Collections.Generic.Dictionary<byte, System.Collections.Generic.Dictionary<byte, byte[]>> sentOutputs = new System.Collections.Generic.Dictionary<byte, System.Collections.Generic.Dictionary<byte, byte[]>>();
            /// <summary>
            /// Static per-character tables. A character missing from a dictionary has no entry, so
            /// a plain indexer lookup throws.
            /// </summary>
            static private System.Collections.Generic.Dictionary<char, int> charIndices;
            static private System.Collections.Generic.Dictionary<char, int> charWidths;
            static private System.Collections.Generic.Dictionary<char, ulong> segmentCodes;
            static private System.Collections.Generic.Dictionary<char, ulong> segmentCodesAlt;
            static private System.Collections.Generic.Dictionary<char, ulong> segmentCodesSmall;
            /// <summary>
            /// C# runs SimBoxWriter's instance field initializers before the base constructor, so
            /// these dictionaries already exist when the base constructor starts the writer thread.
            /// Any fields set in this constructor body would not be ready yet. The base receives
            /// 32-byte read and write sizes and report id 0.
            /// </summary>
            internal SimBoxWriter() : base("SimBox", 32, 32, 0) {
            }
            System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, double> gaugeValues = new System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, double>();
            static private System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, OutputBinding> lampBindings;
            static private System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, OutputBinding> switchBindings;
            static private System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, OutputBinding> gaugeBindings;
            /// <summary>
            /// Maps one entity to an array of bindings, unlike the single-binding tables around it.
            /// </summary>
            static private System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, OutputBinding[]> multiBindings;
            static private System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, OutputBinding> displayBindings;
            static private System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, OutputBinding> backlightBindings;
            /// <summary>
            /// Groups the bindings under a board byte, so lookups go board first and then entity.
            /// </summary>
            static private System.Collections.Generic.Dictionary<byte, System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, OutputBinding>> bindingsByBoard;
            static private System.Collections.Generic.List<DisplayBinding> displayGroups;
            static private System.Collections.Generic.Dictionary<int, byte[]> digitPatterns;
            /// <summary>
            /// Digit patterns keyed first by an int and then by a second int, as a per-board
            /// version of digitPatterns.
            /// </summary>
            static private System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, byte[]>> digitPatternsByBoard;
        }
    }
}
