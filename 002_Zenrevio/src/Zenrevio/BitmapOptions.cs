/*
 * Polls the FTDI driver once a second on a background thread and keeps one wrapper object per
 * connected board whose description is in either the known-device list or the radio-board map.
 * Each wrapper runs its own read thread that sets up the serial link, sends an init command,
 * splits the incoming ASCII stream on 'Z' and turns "?" messages into input states reported to
 * Hal. Host outputs and radio frequencies flow the other way as queued "w...Z" commands. The
 * devices, encoders and frequencies dictionaries are shared between the search thread, the read
 * threads and host callers.
 */
using FTD2XX_NET;
using CyvoTor;
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ZenreVio
{
    /// <summary>
    /// Reached through the lazily created DisableActivity singleton; creating it starts the search
    /// thread, so devices appear about a second later at the earliest.
    /// </summary>
    internal sealed class BitmapOptions : INormalHardwareImplementor, IHardwareImplementor, IGlobalHardwareImplementor, IIndicatorFinder
    {
        /// <summary>
        /// Exact device descriptions that are opened as plain IoBoard devices; a description found
        /// only in radioBoards becomes a RadioBoard instead.
        /// </summary>
        private static string[] knownDevices;

        /// <summary>
        /// Backing field for DisableActivity; the getter creates the instance on first read, and
        /// the setter can replace it.
        /// </summary>
        private static BitmapOptions instance;

        /// <summary>
        /// Used only to enumerate devices; each opened board gets its own FTDI handle. It stays
        /// null when construction throws, and ScanDevices then finds nothing.
        /// </summary>
        private FTDI driverManager;

        private Thread searchThread;

        /// <summary>
        /// Maps an exact description to a radio ID. The ID selects the QueueConverter in
        /// PathTree.EditClient.currentId that says which global entities feed and read this board;
        /// mcpWheel instead makes the board an McpWheelBoard.
        /// </summary>
        private Dictionary<string, BeldaLor.RadioIDEnum> radioBoards = new Dictionary<string, BeldaLor.RadioIDEnum>
        {
            {
                "ZenreVio HID Board: 43 60",
                BeldaLor.RadioIDEnum.left
            },
            {
                "ZenreVio HID Board: 29 6F",
                BeldaLor.RadioIDEnum.right
            },
            {
                "ZenreVio HID Board: 5A 6F",
                BeldaLor.RadioIDEnum.copilotleft
            },
            {
                "ZenreVio HID Board: 34 00",
                BeldaLor.RadioIDEnum.copilotright
            },
            {
                "ZenreVio HID Board: 0B 3C",
                BeldaLor.RadioIDEnum.th
            },
            {
                "ZenreVio HID Board: E0 3C",
                BeldaLor.RadioIDEnum.customEvents
            },
            {
                "ZenreVio HID Board: 98 AE",
                BeldaLor.RadioIDEnum.mcpWheel
            }
        };

        /// <summary>
        /// When false, GetDisplayValue yields -1 so every refreshed radio display is blanked; only
        /// setGlobalGate changes it.
        /// </summary>
        private bool displaysEnabled = true;

        /// <summary>
        /// Keyed by device description, which every HardwareAddress here carries in its serial
        /// field. ScanDevices, UpdateRadioDisplay, buildHardwareList and close lock on this
        /// dictionary.
        /// </summary>
        private Dictionary<string, FtdiDevice> devices = new Dictionary<string, FtdiDevice>();

        /// <summary>
        /// Global entity to encoder object, filled when a radio or wheel board is opened and read
        /// by getGlobalInput.
        /// </summary>
        private Dictionary<GlobalEntityEnum, DiskScope> encoders = new Dictionary<GlobalEntityEnum, DiskScope>();

        /// <summary>
        /// Last value written per frequency entity, kept so setGlobalGate can redraw every display
        /// without new input.
        /// </summary>
        private Dictionary<GlobalEntityEnum, double> frequencies = new Dictionary<GlobalEntityEnum, double>();

        public static BitmapOptions DisableActivity
        {
            get
            {
                if (BitmapOptions.instance == null)
                {
                    BitmapOptions.instance = new BitmapOptions();
                }
                return BitmapOptions.instance;
            }
            set
            {
                BitmapOptions.instance = value;
            }
        }

        static BitmapOptions()
        {
            string[] names = new string[21];
            names[0] = "1A 00";
            names[1] = "1B 00";
            names[2] = "1A 01";
            names[3] = "1B 01";
            names[4] = "1A 02";
            names[5] = "1B 02";
            names[6] = "09 3C";
            names[7] = "08 01";
            names[8] = "09 01";
            names[9] = "98 01";
            names[10] = "2A 01";
            names[11] = "2B 01";
            names[12] = "2A 02";
            names[13] = "2B 02";
            names[14] = "2A 03";
            names[15] = "2B 03";
            names[16] = "2A AE";
            names[17] = "2B AE";
            names[18] = "4C 00";
            names[19] = "4D 00";
            names[20] = "3A 01";
            BitmapOptions.knownDevices = names;
        }

        /// <summary>
        /// A failure to create the driver manager is only logged; the search thread still starts
        /// and simply finds no devices.
        /// </summary>
        private BitmapOptions()
        {
            try
            {
                this.driverManager = new FTDI();
            }
            catch (Exception ex)
            {
                BeldaLor.Log.log(TextFileCollection.parentNames, "could not create FTDI driver management instance", ex, true);
            }
            this.searchThread = new Thread(new ThreadStart(this.SearchLoop));
            this.searchThread.Name = "ftdiSearch";
            this.searchThread.IsBackground = true;
            this.searchThread.Start();
        }

        /// <summary>
        /// Runs until DiskSet.closing is set, so a full rescan happens at most once per second.
        /// </summary>
        private void SearchLoop()
        {
            while (!DiskSet.closing)
            {
                ScanDevices();
                Thread.Sleep(1000);
            }
        }

        private void ScanDevices()
        {
            if (this.driverManager == null)
            {
                return;
            }
            // The array is sized from the count, and GetDeviceList is only called when at least
            // one device is reported.
            uint count = 0u;
            FTDI.FT_STATUS status = this.driverManager.GetNumberOfDevices(ref count);
            FTDI.FT_DEVICE_INFO_NODE[] nodes = new FTDI.FT_DEVICE_INFO_NODE[count];
            if (count > 0u)
            {
                status = this.driverManager.GetDeviceList(nodes);
            }
            // Null nodes are dropped before any Description is read.
            nodes = (from node in nodes
                     where node != null
                     select node).ToArray<FTDI.FT_DEVICE_INFO_NODE>();
            string[] connected = (from node in nodes
                                  select node.Description).Where(this.IsKnownDevice).ToArray<string>();
            bool changed = false;
            lock (this.devices)
            {
                // Computed from the keys before any new device is added, so only boards that were
                // open and are no longer listed get shut down.
                string[] removed = (from key in this.devices.Keys
                                    where !connected.Contains(key)
                                    select key).ToArray<string>();
                // Two nodes with the same description open only once: the first adds the key and
                // the ContainsKey check skips the second.
                foreach (FTDI.FT_DEVICE_INFO_NODE node in from n in nodes
                                                          where connected.Contains(n.Description)
                                                          select n)
                {
                    if (!this.devices.ContainsKey(node.Description))
                    {
                        try
                        {
                            // Opened by serial number, while the dictionary key and every address
                            // use the description.
                            FTDI ftdi = new FTDI();
                            status = ftdi.OpenBySerialNumber(node.SerialNumber);
                            if (this.radioBoards.ContainsKey(node.Description))
                            {
                                RadioBoard radioBoard;
                                // A wheel board binds four fixed entities to its encoders
                                // regardless of the radio configuration.
                                if (this.radioBoards[node.Description] == BeldaLor.RadioIDEnum.mcpWheel)
                                {
                                    McpWheelBoard wheelBoard = new McpWheelBoard(node.Description, ftdi);
                                    this.encoders[GlobalEntityEnum.CAPT_OBS] = wheelBoard.InnerEncoder;
                                    this.encoders[GlobalEntityEnum.FO_OBS] = wheelBoard.OuterEncoder;
                                    this.encoders[GlobalEntityEnum.COURSE_CAPT] = wheelBoard.CourseCaptEncoder;
                                    this.encoders[GlobalEntityEnum.COURSE_FO] = wheelBoard.CourseFoEncoder;
                                    radioBoard = wheelBoard;
                                }
                                else
                                {
                                    radioBoard = new RadioBoard(node.Description, ftdi);
                                    // A radio with no inner or outer shaft id gets no encoder
                                    // entry for that shaft.
                                    QueueConverter radio = PathTree.EditClient.currentId[this.radioBoards[node.Description]];
                                    if (radio.innerShaftId != null)
                                    {
                                        this.encoders[radio.innerShaftId.Value] = radioBoard.InnerEncoder;
                                    }
                                    if (radio.outerShaftId != null)
                                    {
                                        this.encoders[radio.outerShaftId.Value] = radioBoard.OuterEncoder;
                                    }
                                }
                                this.devices[node.Description] = radioBoard;
                            }
                            else
                            {
                                this.devices[node.Description] = new IoBoard(node.Description, ftdi);
                            }
                            // Any exception while opening or wrapping leaves the description out
                            // of devices, so the next scan tries it again.
                            changed = true;
                            BeldaLor.Log.log(TextFileCollection.parentNames, "FTDI device found: " + node.Description, false);
                        }
                        catch (Exception e)
                        {
                            BeldaLor.Log.log(TextFileCollection.parentNames, "FTDI device found but could not be opened: " + node.Description, e, false);
                        }
                    }
                }
                // Shutdown runs before removal so each board can send its blanking or all-off
                // commands while its handle is still open.
                foreach (string key in removed)
                {
                    this.devices[key].Shutdown();
                    this.devices.Remove(key);
                    changed = true;
                }
            }
            // The notification is raised outside the lock, once per scan that added or removed at
            // least one device.
            if (changed)
            {
                Hal.instance.notifyHardwareChanged();
            }
        }

        /// <summary>
        /// Yields one entry per open device key, read lazily when the caller enumerates.
        /// </summary>
        public IEnumerable<HardwareEntry> getHardwareEntries()
        {
            foreach (string serial in this.devices.Keys)
            {
                yield return new HardwareEntry("FTDI device: ", TextFileCollection.parentNames, serial, 28, 48, false, false, false, 0, 0);
            }
        }

        public void setMapping(Dictionary<IOElement, HardwareAddress[]> mapping)
        {
        }

        /// <summary>
        /// Null means the board is not connected; false also covers a port that has never reported
        /// a state.
        /// </summary>
        public bool? getInput(HardwareAddress address)
        {
            if (this.devices.ContainsKey(address.serial))
            {
                return new bool?(this.devices[address.serial].GetInput(address.port));
            }
            return null;
        }

        public int? getAnalogInput(HardwareAddress address)
        {
            return null;
        }

        public int? getAnalogInput(HardwareAddress address, int min, int max)
        {
            return null;
        }

        public int? getEncoder(HardwareAddress address)
        {
            return null;
        }

        public void setOutput(HardwareAddress address, LCDContent value)
        {
        }

        /// <summary>
        /// Any state other than OFF drives the output on; the colour does not affect the command.
        /// </summary>
        public void setOutput(HardwareAddress address, IndicatorState state, BeldaLor.IndicatorColor color)
        {
            this.setOutput(address, state != IndicatorState.OFF);
        }

        /// <summary>
        /// Writes nothing when the board is not connected.
        /// </summary>
        public void setOutput(HardwareAddress address, bool value)
        {
            if (this.devices.ContainsKey(address.serial))
            {
                this.devices[address.serial].SetOutput(address.port, value);
            }
        }

        public void setOutput(HardwareAddress address, double value)
        {
        }

        public TreeNode identification()
        {
            return new TreeNode("FTDI");
        }

        /// <summary>
        /// Copies the keys under the lock so the caller can enumerate the result after the lock is
        /// released.
        /// </summary>
        public IEnumerable<string> buildHardwareList()
        {
            string[] array;
            lock (this.devices)
            {
                array = (from key in this.devices.Keys
                         select "FTDI device:" + key).ToArray<string>();
            }
            return array;
        }

        public string driver
        {
            get
            {
                return "FTDI";
            }
        }

        public bool hardwareReady()
        {
            return true;
        }

        public void setIndicatorIntensities(Dictionary<BeldaLor.IndicatorColor, int[]> indicatorIntensities)
        {
        }

        public void setDimMode(bool mode)
        {
        }

        public void setPowerEnable(HardwareAddress address, bool power, bool backLight)
        {
        }

        public void setLightTest(bool test)
        {
        }

        /// <summary>
        /// Shuts each board down but leaves the entries in devices.
        /// </summary>
        public void close()
        {
            lock (this.devices)
            {
                foreach (FtdiDevice device in this.devices.Values)
                {
                    device.Shutdown();
                }
            }
        }

        public void process()
        {
        }

        public void fastProcess()
        {
        }

        /// <summary>
        /// Lists ports 0 to 47 of every connected board, 48 addresses per device.
        /// </summary>
        public IEnumerable<HardwareAddress> getAllIndicator()
        {
            foreach (string serial in this.devices.Keys)
            {
                for (int port = 0; port < 48; port++)
                {
                    yield return new HardwareAddress(TextFileCollection.parentNames, serial, port, (string)null, (string)null, PackageAttribute.parentVersion);
                }
            }
        }

        /// <summary>
        /// An encoder bound to the entity wins; otherwise the first connected radio board whose
        /// tfcId equals the entity returns its xfer flag as 1 or 0. Null means neither case
        /// matched. The cast holds because ScanDevices stores only RadioBoard or its subclass under
        /// radioBoards keys.
        /// </summary>
        public int? getGlobalInput(BeldaLor.GlobalEntityId globalEntity)
        {
            GlobalEntityEnum entity = (GlobalEntityEnum)globalEntity.GetId();
            lock (this.encoders)
            {
                if (this.encoders.ContainsKey(entity))
                {
                    return new int?(this.encoders[entity].AddMenu());
                }
                foreach (KeyValuePair<string, BeldaLor.RadioIDEnum> board in this.radioBoards)
                {
                    QueueConverter radio = PathTree.EditClient.currentId[board.Value];
                    if (this.devices.ContainsKey(board.Key))
                    {
                        if (radio.tfcId != null && radio.tfcId.Value == entity)
                        {
                            return new int?(((RadioBoard)this.devices[board.Key]).xfer ? 1 : 0);
                        }
                    }
                }
            }
            return null;
        }

        public void setGlobalOutput(BeldaLor.GlobalEntityId entity, IndicatorState state)
        {
        }

        /// <summary>
        /// Only id 636 acts. Each stored frequency is redrawn with store false, so with value false
        /// every radio display is sent -1 and blanks, and with true the saved values come back.
        /// </summary>
        public void setGlobalGate(BeldaLor.GlobalEntityId globalEntity, bool value)
        {
            if (globalEntity.GetId() == 636)
            {
                this.displaysEnabled = value;
                lock (this.frequencies)
                {
                    foreach (KeyValuePair<GlobalEntityEnum, double> frequency in this.frequencies)
                    {
                        this.UpdateRadioDisplay(frequency.Key, frequency.Value, false);
                    }
                }
            }
        }

        public void setGlobalGauge(BeldaLor.GlobalEntityId entity, double value)
        {
        }

        /// <summary>
        /// Truncates the stored double, for example 12345.9 becomes 12345; -1 is the blank sentinel
        /// used by ShowFrequency.
        /// </summary>
        private int GetDisplayValue(GlobalEntityEnum entity)
        {
            if (this.displaysEnabled)
            {
                if (this.frequencies.ContainsKey(entity))
                {
                    return (int)this.frequencies[entity];
                }
            }
            return -1;
        }

        /// <summary>
        /// Checks boards in radioBoards order and handles only the first whose radio uses the
        /// entity as its active or standby frequency, returning after it whether or not that board
        /// is connected. When no board uses the entity, the value is not stored even with store
        /// true.
        /// </summary>
        private void UpdateRadioDisplay(GlobalEntityEnum entity, double value, bool store)
        {
            PathTree editClient = PathTree.EditClient;
            foreach (KeyValuePair<string, BeldaLor.RadioIDEnum> board in this.radioBoards)
            {
                QueueConverter radio = editClient.currentId[board.Value];
                if (radio.radioFreqId != entity && radio.standbyFreqId != entity)
                {
                    continue;
                }
                if (store)
                {
                    this.frequencies[entity] = value;
                }
                lock (this.devices)
                {
                    if (this.devices.ContainsKey(board.Key))
                    {
                        RadioBoard radioBoard = (RadioBoard)this.devices[board.Key];
                        int displayValue = this.GetDisplayValue(entity);
                        // When the active and standby ids are the same entity, the standby side is
                        // drawn.
                        bool standby = radio.standbyFreqId == entity;
                        radioBoard.ShowFrequency(displayValue, standby);
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Stores the value and refreshes the matching display in one step.
        /// </summary>
        public void setGlobalOutput(BeldaLor.GlobalEntityId globalEntity, double value)
        {
            GlobalEntityEnum entity = (GlobalEntityEnum)globalEntity.GetId();
            this.UpdateRadioDisplay(entity, value, true);
        }

        public void setGlobalGaugePower(BeldaLor.GlobalEntityId entity, bool hasPower, bool backLight)
        {
        }

        /// <summary>
        /// A description qualifies by exact match against either list.
        /// </summary>
        private bool IsKnownDevice(string description)
        {
            return BitmapOptions.knownDevices.Contains(description) || this.radioBoards.ContainsKey(description);
        }

        /// <summary>
        /// Base for one opened board. The constructor starts the read thread at once, so setup and
        /// the init command run alongside the rest of construction, including derived constructors.
        /// </summary>
        internal abstract class FtdiDevice
        {
            internal FTDI device;

            private Thread readThread;

            private EventWaitHandle dataEvent;

            internal string serial;

            /// <summary>
            /// Set by the read thread after the init command is sent; until then QueueCommand
            /// buffers commands instead of writing them.
            /// </summary>
            private bool initialized;

            /// <summary>
            /// Holds bytes received after the last 'Z' until the rest of the message arrives.
            /// </summary>
            private StringBuilder receiveBuffer = new StringBuilder();

            /// <summary>
            /// Last reported state per port, written by the read thread and read by GetInput.
            /// </summary>
            private Dictionary<int, bool> inputs = new Dictionary<int, bool>();

            private List<string> pendingCommands = new List<string>();

            public FtdiDevice(string serial, FTDI device)
            {
                this.serial = serial;
                this.device = device;
                this.readThread = new Thread(new ThreadStart(this.ReadLoop));
                this.dataEvent = new EventWaitHandle(false, EventResetMode.AutoReset);
                this.readThread.Name = "ft2xx_read_";
                this.readThread.IsBackground = true;
                this.readThread.Start();
            }

            internal abstract string GetInitCommand();

            /// <summary>
            /// Setup order is fixed: timeouts, 56000 baud, flow control, 8 data bits, purge of both
            /// receive and transmit buffers around a reset, a DTR pulse with pauses, then
            /// receive-character event notification and finally the init command. After that each
            /// pass sends pending commands, waits up to 300 ms for data and handles every complete
            /// message.
            /// </summary>
            internal void ReadLoop()
            {
                this.device.SetTimeouts(1u, 300u);
                this.device.SetBaudRate(56000u);
                this.device.SetFlowControl(256, 0, 0);
                this.device.SetDataCharacteristics(8, 0, 0);
                this.device.Purge(3u);
                this.device.ResetDevice();
                this.device.Purge(3u);
                this.device.SetDTR(true);
                Thread.Sleep(50);
                this.device.SetDTR(false);
                Thread.Sleep(100);
                this.device.SetEventNotification(1u, this.dataEvent);
                this.SendCommand(this.GetInitCommand());
                // Commands queued before this point are sent at the top of the next pass, after
                // the init command.
                this.initialized = true;
                for (; ; )
                {
                    lock (this.pendingCommands)
                    {
                        foreach (string command in this.pendingCommands)
                        {
                            this.SendCommand(command);
                        }
                        this.pendingCommands.Clear();
                    }
                    // Wakes on received data or after 300 ms; once Shutdown closes the handle, the
                    // IsOpen check ends the thread.
                    this.dataEvent.WaitOne(300);
                    if (!this.device.IsOpen)
                    {
                        break;
                    }
                    this.ReadAvailable();
                    string message;
                    do
                    {
                        message = this.NextMessage();
                        if (message != null)
                        {
                            this.HandleMessage(message);
                        }
                    }
                    while (message != null);
                }
            }

            /// <summary>
            /// Messages starting "rIA", "rIB" or "rIC" and anything not starting with "?" are
            /// dropped. For an input, the stored state is updated first, then the subclass hook
            /// runs, then Hal is notified with 1 or 0.
            /// </summary>
            private void HandleMessage(string message)
            {
                if (message.StartsWith("rIA") || message.StartsWith("rIB") || message.StartsWith("rIC"))
                {
                    return;
                }
                if (message.StartsWith("?") && message.Length >= 3)
                {
                    // An input message is "?" plus two hex digits for the port, ending in "01" for
                    // on. "?0A01" sets port 10 on; any other ending counts as off. A message
                    // whose port digits are not hex is ignored.
                    int port;
                    if (!int.TryParse(message.Substring(1, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out port))
                    {
                        return;
                    }
                    bool state = message.EndsWith("01");
                    this.inputs[port] = state;
                    this.OnInputChanged(port, state);
                    Hal.instance.notifyInput(new HardwareAddress(TextFileCollection.parentNames, this.serial, port, (string)null, (string)null, PackageAttribute.parentVersion), state ? 1 : 0);
                }
            }

            /// <summary>
            /// Runs on the read thread before Hal hears of the change; the base version does
            /// nothing.
            /// </summary>
            internal virtual void OnInputChanged(int port, bool state)
            {
            }

            /// <summary>
            /// Reads exactly the byte count the driver reports, decodes it as ASCII, logs it and
            /// appends it to the receive buffer.
            /// </summary>
            private void ReadAvailable()
            {
                uint available = 0u;
                uint read = 0u;
                this.device.GetRxBytesAvailable(ref available);
                if (available == 0u)
                {
                    return;
                }
                byte[] buffer = new byte[available];
                this.device.Read(buffer, (uint)buffer.Length, ref read);
                if (read > 0u)
                {
                    string text = Encoding.ASCII.GetString(buffer, 0, (int)read);
                    BeldaLor.Log.logIO(TextFileCollection.parentNames, true, false, text);
                    this.receiveBuffer.Append(text);
                }
            }

            /// <summary>
            /// Returns the text before the first 'Z' and removes it along with the 'Z'; returns
            /// null and keeps the partial data when no 'Z' is present. For the buffer "?0401Z?05",
            /// the result is "?0401" and "?05" remains. A lone "Z" yields an empty string, which
            /// HandleMessage ignores.
            /// </summary>
            private string NextMessage()
            {
                string result = null;
                for (int i = 0; i < this.receiveBuffer.Length; i++)
                {
                    char c = this.receiveBuffer[i];
                    if (c == 'Z')
                    {
                        result = this.receiveBuffer.ToString(0, i);
                        this.receiveBuffer.Remove(0, i + 1);
                        break;
                    }
                }
                return result;
            }

            /// <summary>
            /// After initialization, writes directly on the caller's thread; before it, the read
            /// loop flushes the command later.
            /// </summary>
            internal void QueueCommand(string command)
            {
                if (this.initialized)
                {
                    this.SendCommand(command);
                    return;
                }
                lock (this.pendingCommands)
                {
                    this.pendingCommands.Add(command);
                }
            }

            /// <summary>
            /// The command is logged even when the handle is closed, but it is written only while
            /// the handle is open.
            /// </summary>
            internal void SendCommand(string command)
            {
                byte[] array = Encoding.ASCII.GetBytes(command);
                uint written = 0u;
                BeldaLor.Log.logIO(TextFileCollection.parentNames, false, false, command);
                if (this.device.IsOpen)
                {
                    FTDI.FT_STATUS status = this.device.Write(array, array.Length, ref written);
                }
            }

            /// <summary>
            /// The port is written in decimal, for example port 12 on gives "w121Z".
            /// </summary>
            internal void SetOutput(int port, bool value)
            {
                this.QueueCommand(string.Format("w{0}{1}Z", port, value ? 1 : 0));
            }

            /// <summary>
            /// Closing the handle also ends the read loop at its next IsOpen check.
            /// </summary>
            internal virtual void Shutdown()
            {
                if (this.device.IsOpen)
                {
                    FTDI.FT_STATUS status = this.device.Close();
                }
            }

            internal bool GetInput(int port)
            {
                return this.inputs.ContainsKey(port) && this.inputs[port];
            }
        }

        /// <summary>
        /// Plain input/output board; its init command differs from the radio boards'.
        /// </summary>
        private sealed class IoBoard : FtdiDevice
        {
            internal IoBoard(string serial, FTDI device) : base(serial, device)
            {
            }

            internal override string GetInitCommand()
            {
                return "ria";
            }

            /// <summary>
            /// Turns outputs 0 to 47 off while the handle is still open, then closes it.
            /// </summary>
            internal override void Shutdown()
            {
                if (this.device.IsOpen)
                {
                    for (int i = 0; i < 48; i++)
                    {
                        this.SetOutput(i, false);
                    }
                    FTDI.FT_STATUS status = this.device.Close();
                }
            }
        }

        /// <summary>
        /// Radio board with one encoder on ports 4/5, another on ports 6/7 and the xfer input on
        /// port 8.
        /// </summary>
        private class RadioBoard : FtdiDevice
        {
            private bool xferPressed;

            internal RadioBoard(string serial, FTDI device) : base(serial, device)
            {
                // Ports 4 and 6, the lower port of each encoder pair, go to
                // DiskScope.CheckActivator.
                DiskScope.CheckActivator(new HardwareAddress(TextFileCollection.parentNames, serial, 4, (string)null, (string)null, PackageAttribute.parentVersion));
                DiskScope.CheckActivator(new HardwareAddress(TextFileCollection.parentNames, serial, 6, (string)null, (string)null, PackageAttribute.parentVersion));
            }

            /// <summary>
            /// Looked up on each access from DiskScope.LoadMethod by description and port 4.
            /// </summary>
            internal DiskScope InnerEncoder
            {
                get
                {
                    return DiskScope.LoadMethod(this.serial, 4);
                }
            }

            internal DiskScope OuterEncoder
            {
                get
                {
                    return DiskScope.LoadMethod(this.serial, 6);
                }
            }

            internal bool xfer
            {
                get
                {
                    return this.xferPressed;
                }
                set
                {
                    this.xferPressed = value;
                }
            }

            internal override string GetInitCommand()
            {
                return "ri";
            }

            /// <summary>
            /// The lower port of a pair passes 1 and the higher passes 0; for example, port 5
            /// turning on calls InnerEncoder.FindSelection(0, true).
            /// </summary>
            internal override void OnInputChanged(int port, bool state)
            {
                if (port == 4 || port == 5)
                {
                    this.InnerEncoder.FindSelection(port == 4 ? 1 : 0, state);
                }
                if (port == 6 || port == 7)
                {
                    this.OuterEncoder.FindSelection(port == 6 ? 1 : 0, state);
                }
                if (port == 8)
                {
                    this.xfer = state;
                }
            }

            /// <summary>
            /// Blanks the standby and active displays before closing, so both sets of commands are
            /// written.
            /// </summary>
            internal override void Shutdown()
            {
                if (this.device.IsOpen)
                {
                    this.ShowFrequency(-1, true);
                    this.ShowFrequency(-1, false);
                    FTDI.FT_STATUS status = this.device.Close();
                }
            }

            /// <summary>
            /// Sends W4C00 before blanking or W4D00 before a value, then five position commands, to
            /// positions 0 to 4 for standby or 5 to 9 otherwise. Positions come from "#value_" read
            /// backwards from index 4. For 12345 not standby, the text is "#12345_" and the
            /// commands are w54Z, w63Z, w72Z, w81Z and w9#Z. For -1, every position gets "M".
            /// </summary>
            internal virtual void ShowFrequency(int value, bool standby)
            {
                string text = value == -1 ? string.Empty : string.Format("#{0}_", value);
                if (value == -1)
                {
                    this.QueueCommand("W4C00");
                }
                else
                {
                    this.QueueCommand("W4D00");
                }
                for (int i = 0; i < 5; i++)
                {
                    int startIndex = 4 - i;
                    this.QueueCommand(string.Format("w{0}{1}Z", i + (standby ? 0 : 5), (text.Length <= startIndex ? "M" : text[startIndex].ToString())));
                }
            }
        }

        /// <summary>
        /// Wheel board with four encoders: ports 0/1 feed InnerEncoder, 2/3 OuterEncoder, 4/5
        /// CourseCaptEncoder and 6/7 CourseFoEncoder. The base constructor also passes ports 4 and
        /// 6 to CheckActivator.
        /// </summary>
        private sealed class McpWheelBoard : RadioBoard
        {
            internal McpWheelBoard(string serial, FTDI device) : base(serial, device)
            {
                DiskScope.CheckActivator(new HardwareAddress(TextFileCollection.parentNames, serial, 0, (string)null, (string)null, PackageAttribute.parentVersion));
                DiskScope.CheckActivator(new HardwareAddress(TextFileCollection.parentNames, serial, 2, (string)null, (string)null, PackageAttribute.parentVersion));
            }

            internal DiskScope CourseCaptEncoder
            {
                get
                {
                    return DiskScope.LoadMethod(this.serial, 0);
                }
            }

            internal DiskScope CourseFoEncoder
            {
                get
                {
                    return DiskScope.LoadMethod(this.serial, 2);
                }
            }

            /// <summary>
            /// Replaces the base routing entirely, so port 8 does not change xfer on this board.
            /// </summary>
            internal override void OnInputChanged(int port, bool state)
            {
                if (port == 0 || port == 1)
                {
                    this.InnerEncoder.FindSelection(port == 0 ? 1 : 0, state);
                }
                if (port == 2 || port == 3)
                {
                    this.OuterEncoder.FindSelection(port == 2 ? 1 : 0, state);
                }
                if (port == 4 || port == 5)
                {
                    this.CourseCaptEncoder.FindSelection(port == 4 ? 1 : 0, state);
                }
                if (port == 6 || port == 7)
                {
                    this.CourseFoEncoder.FindSelection(port == 6 ? 1 : 0, state);
                }
            }

            /// <summary>
            /// Only one blanking pass, because this board's ShowFrequency ignores standby.
            /// </summary>
            internal override void Shutdown()
            {
                if (this.device.IsOpen)
                {
                    this.ShowFrequency(-1, false);
                    FTDI.FT_STATUS status = this.device.Close();
                }
            }

            internal override string GetInitCommand()
            {
                return "ld";
            }

            /// <summary>
            /// Writes four positions, 0 to 3, with no W4C00 or W4D00 prefix and ignores standby.
            /// For 12345 the text "#12345_" is read from index 3 down, giving w03Z, w12Z, w21Z and
            /// w3#Z.
            /// </summary>
            internal override void ShowFrequency(int value, bool standby)
            {
                string text = value == -1 ? string.Empty : string.Format("#{0}_", value);
                for (int i = 0; i < 4; i++)
                {
                    int startIndex = 3 - i;
                    this.QueueCommand(string.Format("w{0}{1}Z", i, (text.Length <= startIndex ? "M" : text[startIndex].ToString())));
                }
            }
        }
    }
}
