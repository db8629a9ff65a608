/*
 * Sets up a hardware reading channel. It takes a position token from a descriptor string, stores
 * the owner address and listen port, builds a matching hardware entry and starts a background
 * reader thread.
 */
using System.Collections.Generic;
using System.Threading;
using CyvoTor;

namespace AlteLin
{
    internal partial class HardwareReaderChannel
    {
        internal string PosX;
        private FtdiDeviceSource deviceSource;

        private Thread readerThread;
        private Thread listenerThread;

        private EventWaitHandle messageRequested;
        private EventWaitHandle messageProcessed;

        private List<byte> activeBytes;
        private Dictionary<byte, byte> dataLookup;

        private string ownerAddress;
        private int listenPort;

        private HardwareEntry hardwareEntry;

        internal HardwareReaderChannel(string t, string v, int w)
        {
            this.messageRequested = new AutoResetEvent(false);
            this.messageProcessed = new AutoResetEvent(false);
            this.activeBytes = new List<byte>();
            this.dataLookup = new Dictionary<byte, byte>();
            this.ownerAddress = v;
            this.listenPort = w;
            // Split() with no arguments splits on whitespace. For t = "X 3" the second token "3"
            // becomes PosX, and with a single token PosX stays null.
            string[] array = t.Split();
            if (array.Length > 1)
            {
                this.PosX = array[1];
            }
            // Must follow the PosX parse, because the entry is built from its current value.
            this.hardwareEntry = new HardwareEntry(v, PanelSupportProvider.tag, this.PosX, 65535, 65535, true, false, false, 0, 0);
            this.readerThread = new Thread(new ThreadStart(this.RunReaderLoop));
            // As a background thread, it does not keep the process alive at exit.
            this.readerThread.IsBackground = true;
            this.readerThread.Start();
        }

        virtual protected void OnBytesReceived(List<byte> j)
        {
        }

        public bool IsActive()
        {
            return true;
        }
    }
}
