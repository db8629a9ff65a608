/*
 * Drives a group of devices reached through connection streams and exposes them to Hal as one
 * hardware driver with a single shared instance. Each connection gets a DeviceInfo that reads
 * reports in the background and queues output packets; nothing is written to a device until
 * process() flushes its queue. A device is found by serial only after its info reply has set the
 * serial and process() has rebuilt devicesBySerial. setMapping stores the element mapping that
 * process() turns into per-device display maps, and that DeviceInfo uses to spot encoder inputs.
 * Addresses pack the controller in the high byte of port and the index in the low byte, so port
 * 0x0503 is controller 5, index 3.
 */
using CyvoTor;
using BeldaLor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZenreVio {

    internal sealed class BookmarkTable : INormalHardwareImplementor, IHardwareImplementor, IIndicatorFinder {

        #region Hardware Device List
        /// <summary>
        /// Every live connection, keyed by its connection object, including devices that have not
        /// yet reported a serial; all access except close() and getAllIndicator() is under
        /// lock(devices).
        /// </summary>
        private Dictionary<ContextDictionary.TemplateConverter, DeviceInfo> devices = new Dictionary<ContextDictionary.TemplateConverter, DeviceInfo>();
        /// <summary>
        /// Index from the decimal serial string to its device, used by every address-based getter
        /// and setter; process() rebuilds it only when some device has its changed flag set.
        /// </summary>
        private Dictionary<string, DeviceInfo> devicesBySerial = new Dictionary<string, DeviceInfo>();
        #endregion

        /// <summary>
        /// The mapping last passed to setMapping; GetDisplayMap reads its indicator entries to
        /// build display maps, and it is null until a mapping arrives.
        /// </summary>
        private Dictionary<IOElement, HardwareAddress[]> lastMapping;
        /// <summary>
        /// Addresses of indicator elements whose name starts with the internal output prefix;
        /// setOutput(double) tells SetDisplay whether an address is one of these.
        /// </summary>
        private List<HardwareAddress> internalOutputs;
        /// <summary>
        /// Addresses of gauge elements; DeviceInfo.FindEncoderAddress reads this through the
        /// singleton to decide whether a changing input bit belongs to an encoder.
        /// </summary>
        private List<HardwareAddress> encoderAddresses;

        #region singleton

        private BookmarkTable() {
            // Passes three localized strings and the ConnectPciture and UpdateMethod handlers,
            // wrapped in delegates, to ContextDictionary.CloseView.ViewResource.
            ContextDictionary.CloseView.ViewResource(Catalog.getCurrent().GetUserStringFromSystemId("SN_EIOC"), Catalog.getCurrent().GetUserStringFromSystemId("DT_ENEOC"), Catalog.getCurrent().GetUserStringFromSystemId("DV_EIOC"), new ContextDictionary.ServerTree(ConnectPciture), new ContextDictionary.RegistryCollection(UpdateMethod));
        }

        private static BookmarkTable instance;
        
        /// <summary>
        /// The first get creates the instance and runs the constructor's registration; the setter
        /// replaces the stored instance.
        /// </summary>
        internal static BookmarkTable DisableActivity {
            get {
                if (instance == null) {
                    instance = new BookmarkTable();
                }
                return instance;
            }
            set {
                instance = value;
            }
        }

        /// <summary>
        /// Returns the controller numbers from the device's info reply, or an empty array when the
        /// serial is not in the index.
        /// </summary>
        internal System.Collections.Generic.IEnumerable<int> CloneStream(string serial) {
            if (devicesBySerial.ContainsKey(serial)) {
                return devicesBySerial[serial].controllers;
            }
            return new int[0];
        }

        public void ConnectPciture(ContextDictionary.TemplateConverter connection) {
            lock (devices) {
                // Replaces any existing entry for the same connection; the new DeviceInfo starts
                // reading and queues an info request, but it has no serial and is not indexed
                // until its reply arrives and process() runs.
                devices[connection] = new DeviceInfo(connection);
            }
        }

        public void UpdateMethod(ContextDictionary.TemplateConverter connection) {
            lock (devices) {
                // Only the connection dictionary changes here; devicesBySerial keeps its old
                // entries until process() next rebuilds it.
                devices.Remove(connection);
            }
            Hal.instance.notifyHardwareChanged();
        }

        #endregion


        #region HardwareImplementor
        public System.Collections.Generic.IEnumerable<HardwareEntry> getHardwareEntries() {
            lock(devices) {
                // Copies into an array while the lock is held, so callers can enumerate after it
                // is released; devices that have not answered the info request have a null entry
                // and are dropped.
                return devices.Values.Select((device) => device.hardwareEntry).Where((entry) => entry != null).ToArray();
            }
        }

        /// <summary>
        /// returns, per controller, a bool[32] marking the mapped outputs for the given serial
        /// </summary>
        /// <param name="serial"></param>
        /// <returns></returns>
        private Dictionary<int, bool[]> GetDisplayMap(string serial) {
            // Each mapped indicator address with this serial marks its index in a 32-slot array
            // for its controller; for example port 0x0F05 sets ret[15][5]. Indexes of 32 or more
            // are skipped, and the result is empty when no mapping has been set.
            Dictionary<int, bool[]> ret = new Dictionary<int, bool[]>();
            if (lastMapping == null) {
                return ret;
            }
            foreach(IOElement element in lastMapping.Keys.Where(e => e.getType() == IOElementType.INDICATOR && lastMapping[e].Any(a => a.serial == serial))) {
                foreach(HardwareAddress address in lastMapping[element].Where(a => a.serial == serial)) {
                    int controller = address.port >> 8;
                    int index = address.port & 0xff;
                    if (index >= 32) {
                        continue;
                    }
                    if (!ret.ContainsKey(controller)) {
                        ret[controller] = new bool[32];
                    }
                    ret[controller][index] = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// all registered addresses
        /// </summary>
        /// <param name="mapping"></param>
        public void setMapping(Dictionary<IOElement, HardwareAddress[]> mapping) {
            // lastMapping is replaced even when mapping is null, while the two address lists keep
            // their previous contents in that case.
            lastMapping = mapping;
            List<HardwareAddress> internalOutputs = new List<HardwareAddress>();
            List<HardwareAddress> encoderAddresses = new List<HardwareAddress>();
            if (mapping != null) {
                // calculate all used addresses
                foreach (IOElement element in mapping.Keys.Where((e) => e.getType() == IOElementType.INDICATOR && e.Name.StartsWith(PanelElement.OUTPUT_INTERNAL_PREFIX))) {
                    internalOutputs.AddRange(mapping[element]);
                }
                foreach (IOElement element in mapping.Keys.Where((e) => e.getType() == IOElementType.GAUGE)) {
                    encoderAddresses.AddRange(mapping[element]);
                }
                this.internalOutputs = internalOutputs;
                this.encoderAddresses = encoderAddresses;
            }
            // Clearing each display map makes process() rebuild it from the new mapping on its
            // next pass.
            lock (devices) {
                foreach (DeviceInfo device in devices.Values) {
                    device.SetDisplayMap(null);
                }
            }
        }

        public bool? getInput(HardwareAddress address) {
            // Returns null when the serial is unknown or not yet indexed; the same holds for the
            // analog and encoder getters below.
            if (devicesBySerial.ContainsKey(address.serial)) {
                return devicesBySerial[address.serial].GetInput(address);
            }
            return null;
        }

        public int? getAnalogInput(HardwareAddress address) {
            if (devicesBySerial.ContainsKey(address.serial)) {
                return devicesBySerial[address.serial].GetAnalogInput(address);
            }
            return null;
        }

        public int? getAnalogInput(HardwareAddress address, int min, int max) {
            if (devicesBySerial.ContainsKey(address.serial)) {
                return devicesBySerial[address.serial].GetAnalogInput(address);
            }
            return null;
        }

        public int? getEncoder(HardwareAddress address) {
            if (devicesBySerial.ContainsKey(address.serial)) {
                return devicesBySerial[address.serial].GetEncoder(address);
            }
            return null;
        }

        public void setOutput(HardwareAddress address, LCDContent value) { }

        public void setOutput(HardwareAddress address, IndicatorState state, IndicatorColor color) {
            // Any state other than the enum's default value turns the output on.
            setOutput(address, state != default(IndicatorState));
        }

        public void setOutput(HardwareAddress address, bool value) {
            if (devicesBySerial.ContainsKey(address.serial)) {
                devicesBySerial[address.serial].SetOutput(address, value);
            }
        }

        public void setOutput(HardwareAddress address, double value) {
            if (devicesBySerial.ContainsKey(address.serial)) {
                // Controllers 15 to 19 go to SetDisplay and all others to SetValue; port 0x1003 is
                // controller 16 and goes to the display path.
                int controller = address.port >> 8;
                if (controller >= 15 && controller <= 19) {
                    devicesBySerial[address.serial].SetDisplay(address, value, internalOutputs != null && internalOutputs.Contains(address));
                } else {
                    devicesBySerial[address.serial].SetValue(address, value);
                }
            }
        }

        #endregion

        #region InfoImplementor

        public TreeNode identification() {
            return new TreeNode(Catalog.getCurrent().GetUserStringFromSystemId("DV_EROEM"));
        }

        #endregion

        #region HardwareMonitor

        public System.Collections.Generic.IEnumerable<string> buildHardwareList() {
            lock (devices) {
                // Name is null until a serial is known, so only identified devices are listed.
                return devices.Values.Select((device) => device.Name).Where((name) => name != null).ToArray();
            }
        }

        public string driver {
            get { return Catalog.getCurrent().GetUserStringFromSystemId("SN_EIIE"); }
        }

        public bool hardwareReady() {
            return true;
        }

        public void setDimMode(bool mode) { }

        public void setPowerEnable(HardwareAddress address, bool power, bool backLight) {
            if (devicesBySerial.ContainsKey(address.serial)) {
                devicesBySerial[address.serial].SetPower(address, power);
            }
        }

        public void setLightTest(bool test) { }

        public void close() {
            // Closes each device's stream; the devices stay in the dictionary.
            foreach(DeviceInfo device in devices.Values) {
                device.Close();
            }
        }

        public void process() {
            lock(devices) {
                // Runs first, so devices that are new or were reset by setMapping get a display
                // map before the packets queued for them are sent.
                foreach (DeviceInfo device in devices.Values.Where((d) => d.displayMap == null && d.serial.HasValue)) {
                    device.SetDisplayMap(GetDisplayMap(device.serial.Value.ToString()));
                }
                // The serial index is rebuilt only when a device has just received its first
                // serial; the changed flags are cleared during the rebuild and Hal is told to
                // refresh.
                if (devices.Values.Any((d) => d.changed)) {
                    lock(devicesBySerial) {
                        devicesBySerial.Clear();
                        foreach(DeviceInfo di in devices.Values) {
                            di.changed = false;
                            if (di.serial.HasValue) {
                                // On a nullable int that has a value, ToString gives the same text
                                // as serial.Value.ToString(), so the keys match the lookups
                                // elsewhere.
                                devicesBySerial[di.serial.ToString()] = di;
                            }
                        }
                    }
                    Hal.instance.notifyHardwareChanged();
                }
                // Flushes every queued packet on this calling thread, including info and state
                // requests queued from the read callback.
                foreach (DeviceInfo di in devices.Values) {
                    di.SendQueued();
                }
            }
        }

        public void fastProcess() { }

        #endregion

        #region IndicatorFinder

        public void setIndicatorIntensities(System.Collections.Generic.Dictionary<IndicatorColor, int[]> indicatorIntensities) { }

        /// <summary>
        /// Lazily yields the possible indicator addresses of each identified device: 16 at
        /// controller 255 (65280 is 255 &lt;&lt; 8), 64 for each reported controller from 5 to 9,
        /// and 32 for each from 10 to 14. For example, controller 6 yields ports 0x600 to 0x63F.
        /// </summary>
        public System.Collections.Generic.IEnumerable<HardwareAddress> getAllIndicator() {
            foreach (DeviceInfo device in devices.Values) {
                if (device.serial.HasValue) {
                    string serial = device.serial.Value.ToString();
                    for (int i = 0; i < 16; i++) {
                        yield return new HardwareAddress(Catalog.getCurrent().GetUserStringFromSystemId("SN_EIOC"), serial, 65280 | i, null, null, DeviceType.UNKNOWN);
                    }
                    foreach (int controller in device.controllers) {
                        if (controller >= 5 && controller <= 9) {
                            for (int i = 0; i < 64; i++) {
                                yield return new HardwareAddress(Catalog.getCurrent().GetUserStringFromSystemId("SN_EIOC"), serial, controller << 8 | i, null, null, DeviceType.UNKNOWN);
                            }
                        } else if (controller >= 10 && controller <= 14) {
                            for (int i = 0; i < 32; i++) {
                                yield return new HardwareAddress(Catalog.getCurrent().GetUserStringFromSystemId("SN_EIOC"), serial, controller << 8 | i, null, null, DeviceType.UNKNOWN);
                            }
                        }
                    }
                }
            }
            yield break;
        }
        #endregion

        #region Hardware communication

        /// <summary>
        /// State and communication of a single device
        /// </summary>
        private sealed class DeviceInfo {
            // message handles
            private System.IO.FileStream stream;
            /// <summary>
            /// A single 128-byte buffer, reused for every report; byte 1 tells which kind of report
            /// it holds.
            /// </summary>
            private byte[] readBuffer = new byte[128];

            // activity packets
            private byte[] requestPacket = new byte[64];

            /// <summary>
            /// Controller numbers taken from the bitmask in the info reply; the list is cleared and
            /// refilled on each reply.
            /// </summary>
            internal System.Collections.Generic.List<int> controllers = new System.Collections.Generic.List<int>();

            internal HardwareEntry hardwareEntry;

            /// <summary>
            /// Null until the first info reply; Name, hardwareEntry and input notifications all
            /// depend on it.
            /// </summary>
            internal int? serial;

            /// <summary>
            /// Set when the serial is first assigned and cleared by process() once the serial index
            /// is rebuilt.
            /// </summary>
            internal bool changed;

            // controller to input mapping
            private System.Collections.Generic.Dictionary<int, bool[]> inputStates = new System.Collections.Generic.Dictionary<int, bool[]>();

            // controller to analog values mapping
            private System.Collections.Generic.Dictionary<int, ushort[]> analogValues = new System.Collections.Generic.Dictionary<int, ushort[]>();

            // produce the packet to send to the hardware
            private byte[] outputPacket = new byte[64];

            // controller to packet mapping
            private System.Collections.Generic.Dictionary<int, byte[]> controllerPackets = new System.Collections.Generic.Dictionary<int, byte[]>();

            /// <summary>
            /// Display packets cached per controller, so each update changes and resends the same
            /// array.
            /// </summary>
            private System.Collections.Generic.Dictionary<int, byte[]> displayPackets = new System.Collections.Generic.Dictionary<int, byte[]>();

            /// <summary>
            /// One bool[32] per controller marking where display fields start; null means process()
            /// must rebuild it.
            /// </summary>
            internal System.Collections.Generic.Dictionary<int, bool[]> displayMap;

            // queue to hold messages
            private System.Collections.Generic.Queue<byte[]> messageQueue = new System.Collections.Generic.Queue<byte[]>();

            // encoder tracking
            private System.Collections.Generic.Dictionary<int, DiskScope> encoders = new System.Collections.Generic.Dictionary<int, DiskScope>();

            internal DeviceInfo(ContextDictionary.TemplateConverter connection) {
                this.stream = connection.SortDeployment;
                // Byte 0 of the output packet is set to type 1 once, and SetOutput only changes
                // bits after it.
                outputPacket[0] = 1;
                try {
                    // The first read is started before the info request is queued, so the reply
                    // can be caught; any exception leaves stream null and Send then drops every
                    // packet.
                    this.stream.BeginRead(readBuffer, 0, readBuffer.Length, new System.AsyncCallback(ReadCallback), this.stream);
                    // ask host info
                    RequestInfo();
                }
                catch {
                    this.stream = null;
                }
            }

            internal string Name {
                get {
                    if (!serial.HasValue) {
                        return null;
                    }
                    return string.Format(Catalog.getCurrent().GetUserStringFromSystemId("SN_EILO"), serial.Value);
                }
            }


            internal void SetDisplayMap(System.Collections.Generic.Dictionary<int, bool[]> map) {
                displayMap = map;
            }

            /// <summary>
            /// queue for asynchronously reading hardware state
            /// </summary>
            public void ReadCallback(System.IAsyncResult result) {
                // Byte 1 of 255 is an info reply, 0 is digital input state and 1 is analog values;
                // after each report the read is started again, so reports are handled one at a
                // time.
                try {
                    int read = this.stream.EndRead(result);
                    Log.logIO(DeviceType.MCDU, true, readBuffer, read);
                    if (readBuffer[1] == 255) {
                        // device info
                        controllers.Clear();
                        // Bytes 3 to 10 form a 64-bit mask, most significant bit first; byte 3
                        // holding 0x04 sets bit 2, which is i = 5, so controller 5 is added.
                        for (int i = 0; i < 64; i++) {
                            int byteIndex = 3 + i / 8;
                            int bit = 7 - i % 8;



                            if (((readBuffer[byteIndex] >> bit) & 1) == 1) {
                                controllers.Add(i);
                            }
                        }


                        if (!serial.HasValue) {
                            changed = true;
                        }
                        // The serial is little-endian in bytes 13 and 14; 0x34 and 0x12 give
                        // 0x1234, which is 4660.
                        serial = readBuffer[14] << 8 | readBuffer[13];

                        hardwareEntry = new HardwareEntry(Name, DeviceType.MCDU, serial.Value.ToString(), 1, 1, true, false, true, 0, 32);

                        // Queues a state request so the input arrays are filled once the device is
                        // known.
                        RequestState();
                    } else if (readBuffer[1] == 0) {
                        // Controllers 0 to 4 take 8 bytes each from byte 3, controllers 10 to 14
                        // take 4 bytes each from byte 43, and controller 255 takes 16 bits from
                        // bytes 63 and 64.
                        ReadInputBits(readBuffer, 3, 0, 64);
                        ReadInputBits(readBuffer, 11, 1, 64);
                        ReadInputBits(readBuffer, 19, 2, 64);
                        ReadInputBits(readBuffer, 27, 3, 64);
                        ReadInputBits(readBuffer, 35, 4, 64);
                        ReadInputBits(readBuffer, 43, 10, 32);
                        ReadInputBits(readBuffer, 47, 11, 32);
                        ReadInputBits(readBuffer, 51, 12, 32);
                        ReadInputBits(readBuffer, 55, 13, 32);
                        ReadInputBits(readBuffer, 59, 14, 32);
                        ReadInputBits(readBuffer, 63, 255, 16);
                    } else if (readBuffer[1] == 1) {
                        // Byte 2 names the controller, and 16 big-endian values follow from byte
                        // 3; bytes 0x01 and 0x00 give 256.
                        int controller = readBuffer[2];
                        ushort[] values;
                        if (analogValues.ContainsKey(controller)) {
                            values = analogValues[controller];
                        } else {
                            values = analogValues[controller] = new ushort[16];
                        }
                        for (int i = 0; i < 16; i++) {
                            int offset = i * 2;
                            values[i] = (ushort)((readBuffer[offset + 3] << 8) | readBuffer[offset + 4]);
                        }
                    }
                    this.stream.BeginRead(readBuffer, 0, readBuffer.Length, new System.AsyncCallback(ReadCallback), this.stream);
                }
                catch {
                    // Any failure, including a zero-length or failed read, closes the stream and
                    // ends the read loop, and later sends are dropped.
                    this.stream.Close();
                    this.stream = null;
                }
            }

            // send all queued messages
            internal void SendQueued() {
                // The lock is held for the whole flush, so Enqueue from the read callback or a
                // setter waits until sending ends.
                lock (messageQueue) {
                    while (messageQueue.Count > 0) {
                        Send(messageQueue.Dequeue());
                    }
                }
            }

            /// <summary>
            /// Bits are read most significant first. A new array starts all false, so on the first
            /// report only the inputs that are on cause notifications, and none are sent before the
            /// serial is known.
            /// </summary>
            private void ReadInputBits(byte[] data, int offset, int controller, int count) {

                bool[] states;
                if (!inputStates.ContainsKey(controller)) {
                    states = inputStates[controller] = new bool[count];
                } else {
                    states = inputStates[controller];
                }
                for (int i = 0; i < count; i++) {
                    int byteIndex = offset + i / 8;
                    int bit = 7 - (i % 8);


                    bool state = ((data[byteIndex] >> bit) & 1) == 1;

                    if (states[i] != state) {
                        // changed

                        if (serial.HasValue) {
                            HardwareAddress address = new HardwareAddress(Catalog.getCurrent().GetUserStringFromSystemId("SN_EIOC"), serial.Value.ToString(), controller << 8 | i, null, null, DeviceType.UNKNOWN);

                            NotifyInput(address, state);
                        }
                    }

                    states[i] = state;
                }
            }

            private HardwareAddress FindEncoderAddress(HardwareAddress address) {
                // Encoder inputs come in pairs that share an even base port: 0x202 and 0x203 both
                // map to 0x202, which must match a gauge address with the same serial.
                int basePort = address.port & ~1;
                if (BookmarkTable.DisableActivity.encoderAddresses == null) {
                    return null;
                }
                return BookmarkTable.DisableActivity.encoderAddresses.FirstOrDefault(a => a.serial == address.serial && a.port == basePort);
            }

            private void NotifyInput(HardwareAddress address, bool state) {
                // Hal is notified of every change; an encoder input is also passed to its tracker
                // with the low port bit as the channel.
                Hal.instance.notifyInput(address, state ? 1 : 0);
                HardwareAddress encoderAddress = FindEncoderAddress(address);
                if (encoderAddress != null) {
                    lock (encoders) {
                        if (!encoders.ContainsKey(encoderAddress.port)) {
                            encoders[encoderAddress.port] = new DiskScope();
                        }
                    }
                    encoders[encoderAddress.port].FindSelection(address.port & 1, state);
                }
            }

            /// <summary>
            /// Queues a reference to the array, not a copy, so a packet queued more than once
            /// before a flush is sent that many times with its latest contents.
            /// </summary>
            private void Enqueue(byte[] packet) {
                lock (messageQueue) {
                    messageQueue.Enqueue(packet);
                }
            }

            private void Send(byte[] packet) {
                if (this.stream == null) {
                    return;
                }
                try {
                    // A single zero byte is written before each packet as the report id.
                    byte[] reportId = new byte[1];

                    this.stream.Write(reportId, 0, 1);
                    this.stream.Write(packet, 0, packet.Length);
                    this.stream.Flush();
                    Log.logIO(DeviceType.MCDU, false, packet, packet.Length);
                }
                catch (Exception ex) {
                    Log.log(DeviceType.MCDU, ex);
                }
            }

            private void RequestState() {
                // The request packet is shared by both requests: byte 0 set to 0 asks for input
                // state, and RequestInfo sets it to 255.
                requestPacket[0] = 0;
                Enqueue(requestPacket);
            }

            private void RequestInfo() {
                requestPacket[0] = 255;
                Enqueue(requestPacket);
            }

            /// <summary>
            /// Returns null when the controller has never reported or the index is past the end of
            /// its array.
            /// </summary>
            internal bool? GetInput(HardwareAddress address) {
                int controller = address.port >> 8;
                int index = address.port & 0xff;
                bool[] states;
                if (inputStates.ContainsKey(controller)) {
                    states = inputStates[controller];
                    if (states.Length > index) {
                        return states[index];
                    }
                }
                return null;
            }

            internal int? GetAnalogInput(HardwareAddress address) {
                int controller = address.port >> 8;
                int index = address.port & 0xff;
                ushort[] values;
                if (analogValues.ContainsKey(controller)) {
                    values = analogValues[controller];
                    if (values.Length > index) {
                        // Scales a 16-bit reading to 0 to 256 with integer math: 32768 gives
                        // 8388608 / 65535, which is 128, and 65535 gives 256.
                        return (256 * values[index]) / 65535;
                    }
                }
                return null;
            }

            /// <summary>
            /// Controller 255 uses byte 0x3e; controllers below 10 use 8 bytes each from byte 2;
            /// higher ones use 4 bytes each from 0x2a. Controller 6, index 11 gives byte 2 + 8 + 1
            /// = 11 and bit 3. Bits run from least significant here, unlike the input bits.
            /// </summary>
            internal void SetOutput(HardwareAddress address, bool value) {
                int offset;
                int index = address.port & 0xff;
                int controller = address.port >> 8;
                if (controller == 255) {
                    offset = 0x3e;
                } else if (controller < 10) {
                    offset = 0x02 + (controller - 5) * 8;
                } else {
                    offset = 0x2a + (controller - 10) * 4;
                }
                offset += index / 8;
                int bit = index % 8;

                if (value) {
                    outputPacket[offset] |= (byte)(1 << bit);
                } else {
                    outputPacket[offset] &= (byte)~(1 << bit);
                }

                // The whole output packet is queued on every change, so one flush can send it
                // several times.
                Enqueue(outputPacket);
            }

            private byte[] GetControllerPacket(int controller) {
                if (controllerPackets.ContainsKey(controller)) {
                    return controllerPackets[controller];
                }
                // Created once per controller with type 3 in byte 0 and the controller number in
                // byte 1; later calls return the same cached array.
                byte[] packet = controllerPackets[controller] = new byte[64];
                packet[0] = 3;
                packet[1] = (byte)controller;
                return packet;
            }

            private byte[] GetDisplayPacket(int controller) {
                if (displayPackets.ContainsKey(controller)) {
                    return displayPackets[controller];
                }
                byte[] packet = displayPackets[controller] = new byte[64];
                packet[0] = 2;
                packet[1] = (byte)controller;
                // Bytes 34 to 37 start at 0xff when the display packet is created and are not
                // changed here.
                packet[34] = packet[35] = packet[36] = packet[37] = 0xff;
                return packet;
            }

            internal void SetValue(HardwareAddress address, double value) {
                int index = address.port & 0xff;
                int controller = address.port >> 8;
                byte[] packet = GetControllerPacket(controller);

                // Indexes 0 to 7 use the block at byte 2 and the others the block at byte 11; the
                // value goes at offset + 1 + index % 8. Index 10 writes byte 14, and 0.5 gives
                // Math.Round(127.5), which is 128 under round-to-even.
                int offset = index < 8 ? 2 : 11;

                packet[offset + 1 + (index % 8)] = (byte)System.Math.Round(255d * value);
                Enqueue(packet);
            }

            internal void SetPower(HardwareAddress address, bool power) {
                int index = address.port & 0xff;
                int controller = address.port >> 8;
                byte[] packet = GetControllerPacket(controller);
                int offset = index < 8 ? 2 : 11;
                // The power flag sets a bit in the block's first byte: offset 2 uses bit 2 and
                // offset 11 uses bit 3.
                int bit = offset % 8;

                if (power) {
                    packet[offset] |= (byte)(1 << bit);
                } else {
                    packet[offset] &= (byte)~(1 << bit);
                }

                Enqueue(packet);
            }

            internal void SetDisplay(HardwareAddress address, double value, bool isInternal) {
                int index = address.port & 0xff;
                int controller = address.port >> 8;
                // Nothing is sent until process() has given this device a map that includes this
                // controller.
                if (this.displayMap == null || !this.displayMap.ContainsKey(controller)) {
                    return;
                }
                bool[] mapped = this.displayMap[controller];
                int length = 1;
                // A field runs from index up to the slot before the next mapped start, or to the
                // end of the 32 slots; with starts at 3 and 7, index 3 gives length 4 and last 6.
                for (int i = index + 1; i < mapped.Length && !mapped[i]; i++) {
                    length++;
                }
                int last = index + length - 1;
                byte[] packet = GetDisplayPacket(controller);
                string text;
                // Internal outputs from 10800 up to but not including 13700 are divided by 100 and
                // shown with a localized format; every other value is rounded to two decimals and
                // uses the current culture's ToString.
                if (isInternal && value >= 108 * 100 && value < 137 * 100) {
                    text = string.Format(Catalog.getCurrent().GetUserStringFromSystemId("DV_EIGE"), value / 100);
                } else {
                    text = System.Math.Round(value, 2).ToString();
                }
                // The text and field bounds go to PackageDictionary.UnregisterAddin along with the
                // cached display packet, which is then queued whole.
                PackageDictionary.UnregisterAddin(text, last, index, 2, packet);


                Enqueue(packet);
            }

            internal void Close() {
                // The stream is closed but not set to null.
                if (stream != null) {
                    stream.Close();
                }
            }

            internal int? GetEncoder(HardwareAddress address) {
                // Trackers are keyed by the gauge's even base port and exist only after that
                // encoder's first input change; before that the result is null.
                lock (encoders) {
                    if (encoders.ContainsKey(address.port)) {
                        return encoders[address.port].AddMenu();
                    }
                    return null;
                }
            }
        }
        #endregion
    }
}
