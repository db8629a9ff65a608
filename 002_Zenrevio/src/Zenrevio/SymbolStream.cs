/*
 * Connects panel boards to the host through either an FTDI serial link or UDP. It translates
 * between the host's global entities and each board's port bits, analog readings, encoder steps
 * and text lines. Each SymbolStream owns one ArduinoConnection subclass, which frames outgoing
 * commands and passes each decoded incoming message to performAction. performAction splits the
 * message into device/port records for processStream, which caches the values and creates a Board
 * the first time a known device reports. The host must call process periodically, because that is
 * where hardware-list changes are published, silent boards are dropped and pending output bytes
 * are flushed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using System.Net;
using System.Net.Sockets;
using FTD2XX_NET;

namespace ZenreVio
{
    internal sealed partial class SymbolStream : CyvoTor.IGlobalHardwareImplementor, CyvoTor.IHardwareImplementor, CyvoTor.INormalHardwareImplementor
    {
        /// <summary>
        /// Device ids run consecutively from 224 (0xE0) for Device_0 to 254 (0xFE) for Device_30.
        /// performAction treats the same range as device-selector bytes in an input stream. A
        /// board's id is also the first payload byte of every write it sends.
        /// </summary>
        private enum DeviceId : byte
        {
            Device_0 = 224,
            Device_1,
            Device_2,
            Device_3,
            Device_4,
            Device_5,
            Device_6,
            Device_7,
            Device_8,
            Device_9,
            Device_10,
            Device_11,
            Device_12,
            Device_13,
            Device_14,
            Device_15,
            Device_16,
            Device_17,
            Device_18,
            Device_19,
            Device_20,
            Device_21,
            Device_22,
            Device_23,
            Device_24,
            Device_25,
            Device_26,
            Device_27,
            Device_28,
            Device_29,
            Device_30
        }

        private enum PortId : byte
        {
            Port1_In,
            Port2_In,
            Port3_In,
            Port4_In,
            Port5_In,
            Port6_In,
            Port7_In,
            Port8_In,
            Port9_In,
            Port10_In,
            Port11_In,
            Port12_In,
            Port13_In,
            Port14_In,
            Port15_In,
            Port16_In,

            Port1_Out,
            Port2_Out,
            Port3_Out,
            Port4_Out,
            Port5_Out,
            Port6_Out,
            Port7_Out,
            Port8_Out,
            Port9_Out,
            Port10_Out,
            Port11_Out,
            Port12_Out,
            Port13_Out,
            Port14_Out,
            Port15_Out,
            Port16_Out,

            Servo1,
            Servo2,
            Servo3,
            Servo4,
            Servo5,
            Servo6,
            Servo7,
            Servo8,
            Servo9,
            Servo10,
            Servo11,
            Servo12,
            Servo13,
            Servo14,
            Servo15,
            Servo16,

            Encoder1,
            Encoder2,
            Encoder3,
            Encoder4,
            Encoder5,
            Encoder6,
            Encoder7,
            Encoder8,
            Encoder9,
            Encoder10,
            Encoder11,
            Encoder12,
            Encoder13,
            Encoder14,
            Encoder15,
            Encoder16,

            /// <summary>
            /// Numbering restarts at 0x50. processStream treats exactly 0x50–0x58, Register1 to
            /// Register9, as registers.
            /// </summary>
            Register1 = 0x50,
            Register2,
            Register3,
            Register4,
            Register5,
            Register6,
            Register7,
            Register8,
            Register9,

            /// <summary>
            /// Analog channels 0x60–0x6F are the only ports whose incoming records carry two value
            /// bytes instead of one.
            /// </summary>
            Analog1 = 0x60,
            Analog2,
            Analog3,
            Analog4,
            Analog5,
            Analog6,
            Analog7,
            Analog8,
            Analog9,
            Analog10,
            Analog11,
            Analog12,
            Analog13,
            Analog14,
            Analog15,
            Analog16,

            /// <summary>
            /// Text lines are written with the variable-length ArduinoWrite overload, carrying the
            /// bytes produced by TextEncoder rather than a single value byte.
            /// </summary>
            TextLine1 = 0x80,
            TextLine2,
            TextLine3,
            TextLine4
        };

        /// <summary>
        /// Holds the transport-independent state for one link. It caches the latest value reported
        /// per device and port, owns the boards created for devices that have reported, and routes
        /// entity reads and writes to those boards. Subclasses supply sendCommand and the receive
        /// path, and pass each decoded message to performAction with the command byte first. The
        /// boards dictionary also serves as the lock for board creation, removal and enumeration.
        /// </summary>
        private class ArduinoConnection
        {
            private readonly string _hardwareModuleDescriptor;

            /// <summary>
            /// A single tree node reused by root; its children are cleared and rebuilt on every
            /// read.
            /// </summary>
            private TreeNode node;

            private SymbolStream arduino;

            /// <summary>
            /// Both deviceVersion and deviceString stay null until a 0x90 'F' message arrives, and
            /// deviceDescriptor shows them only once both are set.
            /// </summary>
            private int? deviceVersion;

            private string deviceString;

            /// <summary>
            /// Holds the last raw byte per device and port for ports that are neither analog nor
            /// encoder. It is compared with the next byte to find which bits changed.
            /// </summary>
            private Dictionary<byte, Dictionary<byte, byte>> portValues = new Dictionary<byte, Dictionary<byte, byte>>();

            /// <summary>
            /// Holds signed encoder steps accumulated per device and port since the last
            /// takeEncoderValue call.
            /// </summary>
            private Dictionary<byte, Dictionary<byte, int>> encoderValues = new Dictionary<byte, Dictionary<byte, int>>();

            /// <summary>
            /// Holds analog readings per device and port after processStream's &gt;&gt;2 scaling.
            /// Encoder knobs also store their computed 0–1023 position here through setPortInput.
            /// </summary>
            private Dictionary<byte, Dictionary<byte, int>> analogValues = new Dictionary<byte, Dictionary<byte, int>>();

            /// <summary>
            /// Boards keyed by device id byte. processStream adds entries, and maintain removes
            /// them after 60 seconds without data.
            /// </summary>
            private Dictionary<byte, Board> boards = new Dictionary<byte, Board>();

            /// <summary>
            /// Maps two axis enum values to a device, an analog port and a right shift for
            /// getAxisInput. Any other axis number yields null.
            /// </summary>
            private Dictionary<ObdeTro.AxisTypeEnum, AxisSource> axisSources = new Dictionary<ObdeTro.AxisTypeEnum, AxisSource>()
            {
                { (ObdeTro.AxisTypeEnum)4, new AxisSource(DeviceId.Device_20, PortId.Analog3, 1) },
                { (ObdeTro.AxisTypeEnum)3, new AxisSource(DeviceId.Device_12, PortId.Analog5, 0) }
            };

            /// <summary>
            /// The tree node is labelled with whatever descriptor exists at construction. root
            /// refreshes the text later, after version data has arrived.
            /// </summary>
            public ArduinoConnection(SymbolStream arduino)
            {
                this.arduino = arduino;
                this.node = new TreeNode(deviceDescriptor);
            }

            /// <summary>
            /// Base links have no outgoing queue, so close never waits on them. UdpConnection
            /// overrides this to report its queue state.
            /// </summary>
            public virtual bool sending
            {
                get
                {
                    return false;
                }
            }

            public virtual string name
            {
                get
                {
                    return _hardwareModuleDescriptor;
                }
            }

            /// <summary>
            /// Starts from name and appends the version number and device string only when both
            /// have been received. If either is missing, the bare name is returned.
            /// </summary>
            public string deviceDescriptor
            {
                get
                {
                    string v = name;
                    if (deviceVersion != null)
                    {
                        if (deviceString != null)
                        {
                            v += " (v" + deviceVersion.Value + ", " + deviceString;
                        }
                    }
                    return v;
                }
            }

            /// <summary>
            /// Copies the descriptors into a list while holding the lock, so callers can enumerate
            /// them after the lock is released without racing board creation or removal.
            /// </summary>
            public IEnumerable<string> nodes
            {
                get
                {
                    lock (boards)
                    {
                        return boards.Values.Select(c => c.nodeDescriptor).ToList();
                    }
                }
            }

            /// <summary>
            /// Returns 0 when the device or port has never reported, so an unreported input bit
            /// reads as off.
            /// </summary>
            internal byte getPortValue(byte device, byte port)
            {
                if (portValues.ContainsKey(device))
                {
                    if (portValues[device].ContainsKey(port))
                    {
                        return portValues[device][port];
                    }
                }
                return 0;
            }

            /// <summary>
            /// Reads and clears: it returns the steps accumulated since the previous call and
            /// resets the count to 0, so each step is reported once. Example: records of +1, +1 and
            /// −1 since the last call return 1. A port that has never reported returns 0, which
            /// lets callers use .Value directly.
            /// </summary>
            internal int? takeEncoderValue(byte device, byte port)
            {
                if (encoderValues.ContainsKey(device))
                {
                    if (encoderValues[device].ContainsKey(port))
                    {
                        int v = encoderValues[device][port];
                        encoderValues[device][port] = 0;
                        return v;
                    }
                }
                return 0;
            }

            /// <summary>
            /// Unlike getPortValue, this returns null for a channel that has never reported, so
            /// callers can tell "no data" apart from a zero reading.
            /// </summary>
            internal int? getPortInput(byte device, byte port)
            {
                if (analogValues.ContainsKey(device))
                {
                    if (analogValues[device].ContainsKey(port))
                    {
                        return analogValues[device][port];
                    }
                }
                return null;
            }

            /// <summary>
            /// Creates the per-device map on first use. Encoder knobs call this to store their
            /// computed position as if it were an analog reading.
            /// </summary>
            internal void setPortInput(byte device, byte port, int value)
            {
                if (!analogValues.ContainsKey(device))
                {
                    analogValues[device] = new Dictionary<byte, int>();
                }
                analogValues[device][port] = value;
            }

            /// <summary>
            /// Entry point for every decoded message from either transport. data[0] is the command
            /// byte and the rest is the payload. Only commands 0x90 and 0xA0 have an effect; any
            /// other command is ignored.
            /// </summary>
            protected void performAction(byte[] data)
            {
                byte command = data[0];
                if (command == 0x90)
                {
                    // Handles a 0x90 message whose first payload byte is 'F'. Bytes 3–6 are read
                    // as a 32-bit version in the machine's byte order, and bytes 9–16 as an
                    // eight-character ASCII string, so the message needs at least 17 bytes.
                    // Setting notifyHardwareChanged makes the next process call refresh the tree
                    // text.
                    if (data[1] == 'F')
                    {
                        deviceVersion = BitConverter.ToInt32(data, 3);
                        deviceString = Encoding.ASCII.GetString(data, 9, 8);
                        arduino.notifyHardwareChanged = true;
                    }
                    return;
                }
                else if (command == 0xA0)
                {
                    // An 0xA0 payload is a sequence of records. Any byte from 0xE0 to 0xFE selects
                    // the device for the records that follow. Each record is a port byte plus one
                    // value byte, or two value bytes for analog ports 0x60–0x6F. Example: A0 E2 05
                    // 3C 60 FF 03 gives device 0xE2, then port 5 with value 0x3C, then port 0x60
                    // with bytes FF 03.
                    List<byte> devices = new List<byte>();
                    int s = 1;
                    // The device starts as the first payload byte and is replaced by any selector
                    // bytes met inside the loop.
                    byte device = data[s];
                    // The loop continues while at least two bytes remain, which is the minimum
                    // size of a record: a port byte and one value byte.
                    while (data.Length - s > 1)
                    {
                        // When several selector bytes appear in a row, the last one stays in
                        // effect.
                        while (s < data.Length && data[s] >= 0xe0 && data[s] <= 0xfe)
                        {
                            device = data[s++];
                        }
                        // A trailing selector with no record after it ends the parse.
                        if (s >= data.Length)
                            break;
                        byte port = data[s];
                        int numBytes = (port >= 0x60 && port <= 0x6f) ? 2 : 1;  // We have to read 2 bytes for analog, 1 otherwise
                        byte[] value2;
                        if (numBytes == 1)
                        {
                            value2 = new byte[1];
                            value2[0] = data[s + 1];
                        }
                        else
                        {
                            value2 = new byte[2];
                            value2[0] = data[s + 1];
                            value2[1] = data[s + 2];
                        }
                        // Each record is handled as soon as it is parsed, so a board created by
                        // one record is already present for later records in the same message.
                        processStream(device, port, value2);
                        // Advances past the port byte and its value bytes: two bytes for an
                        // ordinary record, three for an analog one.
                        s += numBytes + 1;
                        // Each device is collected once, so inputsReceived runs once per device
                        // per message.
                        if (!devices.Contains(device))
                        {
                            devices.Add(device);
                        }
                    }

                    // Only devices that already have a board are notified; the where clause skips
                    // ids that have no board.
                    lock (boards)
                    {
                        foreach (Board board in from d in devices
                                               where boards.ContainsKey(d)
                                               select boards[d])
                        {
                            board.inputsReceived();
                        }
                    }
                }
            }

            /// <summary>
            /// Stores one record in the matching cache and notifies the device's board, all under
            /// the boards lock so creation, lookup and notification see a consistent map. The port
            /// number alone picks the branch: encoder, analog, or plain port. Registers are a
            /// subset of the plain-port branch.
            /// </summary>
            private void processStream(byte device, byte port, byte[] value)
            {
                lock (boards)
                {
                    bool isEncoder = port >= 0x30 && port <= 0x3f;
                    bool isAnalogInput = port >= 0x60 && port <= 0x6f;
                    bool isRegister = port >= 0x50 && port <= 0x58;

                    // The first record from an unknown device creates its board. Board.getStream
                    // returns null for ids it does not know; then nothing is added to boards and
                    // creation is attempted again on that device's next record. An exception from
                    // a board constructor is logged and treated the same as null.
                    if (!boards.ContainsKey(device))
                    {
                        BeldaLor.Log.log(arduino.driver, "Init Device " + device + NetworkConverter.AttachTemplate(223722), false);
                        Board stream = null;
                        try
                        {
                            stream = Board.getStream(device, this);
                        }
                        catch (Exception e)
                        {
                            BeldaLor.Log.log(arduino.driver, $"Exception when creating device stream {e}", e, true);
                        }
                        if (stream != null)
                        {
                            boards[device] = stream;
                            // Setting the flag lets process rebuild the hardware tree and notify
                            // the host on its next call.
                            arduino.notifyHardwareChanged = true;
                            BeldaLor.Log.log(arduino.driver, $"   >> Ok", false);
                        }
                        else
                        {
                            BeldaLor.Log.log(arduino.driver, $"   >> Error", false);
                        }
                    }

                    if (boards.ContainsKey(device))
                    {
                        // Every record refreshes the timestamp that maintain uses to drop boards
                        // silent for 60 seconds.
                        boards[device].lastUpdated = DateTime.Now;
                    }

                    if (isAnalogInput)
                    {
                        if (!analogValues.ContainsKey(device))
                        {
                            analogValues[device] = new Dictionary<byte, int>();
                        }
                        // The two bytes form a little-endian 16-bit value, which is then shifted
                        // right by 2. Example: bytes FF 03 give 0x03FF = 1023, and 1023 >> 2 =
                        // 255.
                        analogValues[device][port] = (value[1] << 8 | value[0]) >> 2;
                        if (device == (byte)DeviceId.Device_12)
                        {
                            PortId p = (PortId)(port);
                            Console.WriteLine(p + ", " + value[0] + ", " + value[1] + " -> " + analogValues[device][port]);
                        }
                        if (boards.ContainsKey(device))
                        {
                            // The board is told after the cache is updated, so reading back
                            // through the manager returns the new value.
                            boards[device].analogChanged((PortId)port, analogValues[device][port]);
                        }
                    }
                    else if (isEncoder)
                    {
                        if (!encoderValues.ContainsKey(device))
                        {
                            encoderValues[device] = new Dictionary<byte, int>();
                        }
                        int v = encoderValues[device].ContainsKey(port) ? encoderValues[device][port] : 0;
                        // The value byte is a signed step count: 0x02 adds 2 and 0xFE adds −2 to
                        // the running total that takeEncoderValue later drains.
                        encoderValues[device][port] = v + (sbyte)value[0];
                    }
                    else
                    {
                        if (!portValues.ContainsKey(device))
                        {
                            portValues[device] = new Dictionary<byte, byte>();
                        }

                        if (device == (byte)DeviceId.Device_14 && port == 0)
                        {
                            if (portValues[device].ContainsKey(port))
                            {
                                if (value[0] != portValues[device][port])
                                {
                                    Console.WriteLine(value[0]);
                                }
                            }
                        }
                        // Keeps the previous byte (0 if the port never reported) before
                        // overwriting it, so the changed bits can be computed.
                        byte oV = portValues[device].ContainsKey(port) ? portValues[device][port] : (byte)0;
                        portValues[device][port] = value[0];

                        if (boards.ContainsKey(device))
                        {
                            // Register records are forwarded on every arrival, even when
                            // unchanged. Other ports reach inputChanged only when their byte
                            // differs from the previous one.
                            if (isRegister)
                            {
                                boards[device].registerChanged((PortId)port, value[0]);
                            }
                            else if (value[0] != oV)
                            {
                                // The XOR marks exactly the bits that flipped. Example: old 0b0101
                                // and new 0b0110 give changes 0b0011, so only bits 0 and 1 are
                                // processed.
                                boards[device].inputChanged(port, value[0], (byte)(value[0] ^ oV));
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Returns the same TreeNode instance each time, with its text refreshed and its
            /// children rebuilt from the current boards.
            /// </summary>
            public TreeNode root
            {
                get
                {
                    node.Nodes.Clear();
                    node.Text = deviceDescriptor;
                    lock (boards)
                    {
                        boards.Values.ToList().ForEach(c => updateNode(node, c));
                    }
                    return node;
                }
            }

            /// <summary>
            /// The base link discards commands; each transport overrides this with its own framing.
            /// </summary>
            public virtual void sendCommand(byte command, byte[] data)
            {
            }

            /// <summary>
            /// Sends command 70 with an empty payload, then command 18 with one zero byte; close
            /// sends command 18 with a payload of 1. Each transport calls this once its link is
            /// open.
            /// </summary>
            protected void requestIdentification()
            {
                sendCommand(70, new byte[0]);
                sendCommand(18, new byte[1]);
            }

            /// <summary>
            /// IndicatorState writes reach the boards' bit-output path. Boards that do not map the
            /// entity ignore it, so broadcasting to all boards is enough.
            /// </summary>
            public void setHardwareProcessed(BeldaLor.GlobalEntityId entity, CyvoTor.IndicatorState brightness)
            {
                lock (boards)
                {
                    boards.Values.ToList().ForEach(c => c.setOutput(entity, brightness));
                }
            }

            /// <summary>
            /// Double writes reach the boards' double overload. Display boards override that
            /// overload to update text lines; base boards turn the number into an on/off state.
            /// </summary>
            public void setHardwareProcessed(BeldaLor.GlobalEntityId entity, double brightness)
            {
                lock (boards)
                {
                    boards.Values.ToList().ForEach(c => c.setOutput(entity, brightness));
                }
            }

            /// <summary>
            /// Returns the first non-null answer in dictionary enumeration order, so if two boards
            /// answer for the same entity only one of them is seen.
            /// </summary>
            internal int? getGlobalInput(BeldaLor.GlobalEntityId entity)
            {
                lock (boards)
                {
                    foreach (Board board in boards.Values)
                    {
                        int? v = board.getAnalogInput(entity);
                        if (v.HasValue)
                        {
                            return v;
                        }
                    }
                }
                return null;
            }

            /// <summary>
            /// Example: an axis mapped with shift 1 and a cached reading of 200 returns 100.
            /// Returns null when the axis has no mapping or its channel has not reported yet.
            /// </summary>
            internal int? getAxisInput(int axis)
            {
                ObdeTro.AxisTypeEnum a = (ObdeTro.AxisTypeEnum)axis;
                if (axisSources.ContainsKey(a))
                {
                    AxisSource source = axisSources[a];
                    byte device = (byte)source.device;
                    byte port = (byte)source.port;
                    if (analogValues.ContainsKey(device))
                    {
                        if (analogValues[device].ContainsKey(port))
                        {
                            return analogValues[device][port] >> source.shift;
                        }
                    }
                }
                return null;
            }

            /// <summary>
            /// Runs from process on the host's calling thread. It removes boards whose last record
            /// is more than 60 seconds old, flags the tree for a rebuild if any were removed, then
            /// flushes each remaining board's pending output bytes. processStream recreates a
            /// removed board when its device reports again.
            /// </summary>
            internal virtual void maintain()
            {
                DateTime cutoff = DateTime.Now.AddSeconds(-60);
                lock (boards)
                {
                    byte[] stale = boards.Where(c => c.Value.lastUpdated < cutoff).Select(c => c.Key).ToArray();
                    if (stale.Length != 0)
                    {
                        foreach (byte id in stale)
                        {
                            boards.Remove(id);
                        }
                        arduino.notifyHardwareChanged = true;
                    }
                    boards.Values.ToList().ForEach(c => c.pushData());
                }
            }

            /// <summary>
            /// Each board checks the id against its own servo map, so an id that no board maps has
            /// no effect.
            /// </summary>
            public void setHardware(int id, double value)
            {
                lock (boards)
                {
                    boards.Values.ToList().ForEach(c => c.setServo(id, value));
                }
            }

            private void updateNode(TreeNode node, Board stream)
            {
                node.Nodes.Add(stream.nodeDescriptor);
            }
        }

        /// <summary>
        /// Sends commands over an FTDI device as frames of 0x3B, command, length, payload and
        /// checksum, and decodes the same framing from received bytes. Reception is event-driven:
        /// the driver sets an auto-reset wait handle when characters arrive, and a one-shot
        /// thread-pool wait runs onDataReceived.
        /// </summary>
        private sealed class SerialConnection : ArduinoConnection
        {
            private FTDI device;

            private EventWaitHandle dataReceived;

            /// <summary>
            /// Holds received bytes across callbacks until a complete frame is available.
            /// </summary>
            private List<byte> buffer = new List<byte>();

            public SerialConnection(SymbolStream arduino, FTDI device) : base(arduino)
            {
                this.device = device;
                dataReceived = new EventWaitHandle(false, EventResetMode.AutoReset);
                // Asks the driver to set dataReceived whenever receive characters arrive.
                FTDI.FT_STATUS ftStatus = device.SetEventNotification(FTDI.FT_EVENTS.FT_EVENT_RXCHAR, dataReceived);
                // Registered with executeOnlyOnce set to true, so onDataReceived must register
                // itself again after every run. The infinite timeout means the callback only runs
                // when the event is set.
                ThreadPool.RegisterWaitForSingleObject(dataReceived, onDataReceived, null, -1, true);
                requestIdentification();
            }

            public override string name
            {
                get
                {
                    return NetworkConverter.AttachTemplate(223914);
                }
            }

            /// <summary>
            /// Computes a bitwise CRC-8, least significant bit first, using the reflected
            /// polynomial 0x8C with initial value 0, over the first length bytes. Example: the
            /// single byte 0x01 passes through 0x8C, 0x46, 0x23, 0x9D, 0xC2, 0x61 and 0xBC, ending
            /// at 0x5E.
            /// </summary>
            private byte checksum(byte[] data, int length)
            {
                byte crc = 0;
                for (int i = 0; i < length; i++)
                {
                    crc ^= data[i];
                    for (int bit = 0; bit < 8; bit++)
                    {
                        if ((crc & 1) != 0)
                        {
                            crc = (byte)(crc >> 1 ^ 0x8C);
                        }
                        else
                        {
                            crc >>= 1;
                        }
                    }
                }
                return crc;
            }

            /// <summary>
            /// The payload length is sent as a single byte cast from data.Length. Example: command
            /// 18 with payload {0} becomes 3B 12 01 00, followed by the checksum of those four
            /// bytes.
            /// </summary>
            public override void sendCommand(byte command, byte[] data)
            {
                byte[] packet = new byte[data.Length + 4];
                packet[0] = 0x3B;
                packet[1] = command;
                packet[2] = (byte)data.Length;
                Array.Copy(data, 0, packet, 3, data.Length);
                // The checksum covers the start byte, command, length and payload, which is every
                // byte except itself.
                packet[packet.Length - 1] = checksum(packet, packet.Length - 1);
                uint written = 0;
                FTDI.FT_STATUS ftStatus = device.Write(packet, packet.Length, ref written);
            }

            /// <summary>
            /// Reads everything the driver has buffered, appends it to buffer and extracts as many
            /// complete frames as are present. A partial frame stays in buffer for the next
            /// callback.
            /// </summary>
            private void onDataReceived(object state, bool timedOut)
            {
                uint available = 0;
                FTDI.FT_STATUS ftStatus = device.GetRxBytesAvailable(ref available);
                byte[] data = new byte[available];
                uint read = 0;
                ftStatus = device.Read(data, available, ref read);
                buffer.AddRange(data);
                // Discards bytes until the buffer starts with the 0x3B start byte, which realigns
                // after noise or a frame cut off at startup.
                while (buffer.Count > 0 && buffer[0] != 0x3B)
                {
                    buffer.RemoveAt(0);
                }
                // Four bytes is the smallest possible frame: start byte, command, length and
                // checksum with an empty payload.
                while (buffer.Count >= 4)
                {
                    byte command = buffer[1];
                    byte length = buffer[2];
                    // Stops and waits for more data when the declared payload plus the four
                    // framing bytes has not fully arrived.
                    if (buffer.Count < length + 4)
                    {
                        break;
                    }
                    // The message passed on is the command byte followed by the payload, the same
                    // shape UdpConnection produces, so performAction serves both transports.
                    byte[] message = new byte[length + 1];
                    message[0] = command;
                    Array.Copy(buffer.ToArray(), 3, message, 1, length);
                    performAction(message);
                    // Removes the whole frame, including its trailing checksum byte, before
                    // looking at the next one.
                    buffer.RemoveRange(0, length + 4);
                }
                // Re-arms the one-shot wait for the next receive event; without this, no further
                // data would be processed.
                ThreadPool.RegisterWaitForSingleObject(dataReceived, onDataReceived, null, -1, true);
            }
        }

        /// <summary>
        /// Exchanges the same command and payload messages as UDP datagrams with a 13-byte header.
        /// The header holds six ASCII characters, a 16-bit little-endian sequence number, a byte
        /// set to 1, a zero byte, the command, and a 16-bit little-endian payload length.
        /// sendCommand queues outgoing packets and a background thread sends them; receives run as
        /// a chain of ReceiveAsync continuations.
        /// </summary>
        private sealed class UdpConnection : ArduinoConnection
        {
            private IPEndPoint endPoint;

            private UdpClient client;

            /// <summary>
            /// Incremented after each queued packet. As a ushort it wraps from 65535 back to 0.
            /// </summary>
            private ushort sequence;

            private Thread senderThread;

            /// <summary>
            /// Packets waiting for senderThread. The queue object is also the lock for every access
            /// to it.
            /// </summary>
            private Queue<byte[]> sendQueue = new Queue<byte[]>();

            private AutoResetEvent sendSignal = new AutoResetEvent(false);

            /// <summary>
            /// DateTime.MinValue while connected; otherwise the time after which maintain tries
            /// connect again.
            /// </summary>
            private DateTime retryTime = DateTime.MinValue;

            /// <summary>
            /// Connects before starting the sender thread. If connect fails, client stays null and
            /// the thread idles until a retry from maintain succeeds. The thread is a background
            /// thread, so it does not keep the process alive.
            /// </summary>
            public UdpConnection(SymbolStream arduino, IPEndPoint endPoint) : base(arduino)
            {
                this.endPoint = endPoint;
                connect();
                senderThread = new Thread(sendLoop);
                senderThread.IsBackground = true;
                senderThread.Start();
            }

            /// <summary>
            /// True while packets are still queued; close polls this so pending commands can go out
            /// before it returns.
            /// </summary>
            public override bool sending
            {
                get
                {
                    return sendQueue.Count > 0;
                }
            }

            public override string name
            {
                get
                {
                    return NetworkConverter.AttachTemplate(223971);
                }
            }

            /// <summary>
            /// Binds local UDP port 45400 and connects to the endpoint, so sends go to it and
            /// receives come only from it. It then starts the first receive and requests
            /// identification. Any exception schedules a retry 5 seconds later and clears client,
            /// which makes sendLoop discard queued packets.
            /// </summary>
            private void connect()
            {
                try
                {
                    client = new UdpClient(45400, AddressFamily.InterNetwork);
                    client.DontFragment = true;
                    client.Connect(endPoint);
                    // Starts the receive chain; onReceive issues the next ReceiveAsync each time
                    // one completes.
                    client.ReceiveAsync().ContinueWith(new Action<Task<UdpReceiveResult>>(onReceive));
                    requestIdentification();
                    retryTime = DateTime.MinValue;
                }
                catch
                {
                    retryTime = DateTime.Now.AddSeconds(5);
                    client = null;
                }
            }

            /// <summary>
            /// Runs the base housekeeping first, then reconnects once the scheduled retry time has
            /// passed.
            /// </summary>
            internal override void maintain()
            {
                base.maintain();
                if (retryTime != DateTime.MinValue)
                {
                    if (DateTime.Now.CompareTo(retryTime) > 0)
                    {
                        connect();
                    }
                }
            }

            /// <summary>
            /// Runs for the life of the process, sending one queued packet at a time with a 5 ms
            /// pause after each. While client is null it sleeps 1 second per pass and empties the
            /// queue, so commands issued while disconnected are dropped, not sent later.
            /// </summary>
            private void sendLoop()
            {
                while (true)
                {
                    byte[] packet = null;
                    if (client == null)
                    {
                        Thread.Sleep(1000);
                        lock (sendQueue)
                        {
                            sendQueue.Clear();
                        }
                        continue;
                    }
                    lock (sendQueue)
                    {
                        if (sendQueue.Count > 0)
                        {
                            packet = sendQueue.Dequeue();
                        }
                    }
                    if (packet == null)
                    {
                        // Waits up to 10 ms for sendCommand's signal before checking the queue
                        // again, which bounds the delay for a new packet.
                        sendSignal.WaitOne(10);
                    }
                    else
                    {
                        try
                        {
                            // A send failure is logged and that packet is not sent again.
                            client.Send(packet, packet.Length);
                            Thread.Sleep(5);
                        }
                        catch (Exception e)
                        {
                            BeldaLor.Log.log(NetworkConverter.AttachTemplate(224038), e);
                        }
                    }
                }
            }

            /// <summary>
            /// Only receives that ran to completion are parsed; faulted or cancelled ones are
            /// skipped. In every case the next receive is started, which keeps the chain alive.
            /// </summary>
            private void onReceive(Task<UdpReceiveResult> task)
            {
                if (task.Status == TaskStatus.RanToCompletion)
                {
                    handleDatagram(task.Result.Buffer);
                }
                client.ReceiveAsync().ContinueWith(new Action<Task<UdpReceiveResult>>(onReceive));
            }

            /// <summary>
            /// Every datagram is logged. Anything shorter than the 13-byte header is ignored, and a
            /// datagram whose first six characters do not match the header text is logged and
            /// dropped.
            /// </summary>
            private void handleDatagram(byte[] data)
            {
                BeldaLor.Log.logIO(NetworkConverter.AttachTemplate(224069), true, data, data.Length);
                if (data.Length >= 13)
                {
                    if (Encoding.ASCII.GetString(data, 0, 6) != NetworkConverter.AttachTemplate(224110))
                    {
                        BeldaLor.Log.log(driverName, NetworkConverter.AttachTemplate(224123), false);
                        return;
                    }
                    byte command = data[10];
                    // The length is little-endian: byte 11 is the low byte and byte 12 the high
                    // byte. Example: 02 01 gives 0x0102 = 258.
                    int length = data[12] << 8 | data[11];
                    // A datagram shorter than its declared length is ignored. Bytes beyond the
                    // declared length are not copied into the message.
                    if (data.Length >= length + 13)
                    {
                        byte[] message = new byte[length + 1];
                        message[0] = command;
                        Array.Copy(data, 13, message, 1, length);
                        try
                        {
                            // Decoding errors are caught here because an exception escaping
                            // handleDatagram would leave onReceive before it restarts the receive
                            // chain.
                            performAction(message);
                        }
                        catch (Exception e)
                        {
                            BeldaLor.Log.log(driverName, NetworkConverter.AttachTemplate(224176), true);
                            BeldaLor.Log.log(driverName, e);
                        }
                    }
                }
            }

            private static string driverName
            {
                get
                {
                    return NetworkConverter.AttachTemplate(54017);
                }
            }

            /// <summary>
            /// Builds the 13-byte header followed by the payload; byte 9 is left at 0. Example:
            /// sequence 0x0203 is written as 03 02 in bytes 6–7, and a 5-byte payload as 05 00 in
            /// bytes 11–12. The packet is only queued here; sendLoop performs the actual send.
            /// </summary>
            public override void sendCommand(byte command, byte[] data)
            {
                ushort length = (ushort)data.Length;
                byte[] packet = new byte[data.Length + 13];
                byte[] header = Encoding.ASCII.GetBytes(NetworkConverter.AttachTemplate(224110));
                Array.Copy(header, packet, header.Length);
                packet[6] = (byte)(sequence & 0xFF);
                packet[7] = (byte)(sequence >> 8);
                packet[8] = 1;
                packet[10] = command;
                packet[11] = (byte)(length & 0xFF);
                packet[12] = (byte)(length >> 8);
                Array.Copy(data, 0, packet, 13, data.Length);
                lock (sendQueue)
                {
                    sendQueue.Enqueue(packet);
                    // Signalling inside the lock wakes sendLoop only after the packet is already
                    // visible in the queue.
                    sendSignal.Set();
                }
                sequence++;
            }
        }

        /// <summary>
        /// Represents one physical panel behind a connection. Subclasses describe the panel by
        /// filling the protected maps in their constructors: which entity each input or output bit
        /// stands for, and which entities read encoders, knobs, analog channels or multi-position
        /// switches. The base class turns entity writes into changed output bytes that pushData
        /// sends. It answers entity reads by looking up the manager's cached port values.
        /// </summary>
        private abstract class Board
        {
            protected ArduinoConnection manager;
            protected DeviceId dev;
            /// <summary>
            /// Maps each output port to its per-bit entities, indexed by bit number; null slots are
            /// unused bits. The same entity may appear on several bits, and all of those bits
            /// switch together.
            /// </summary>
            protected Dictionary<PortId, ObdeTro.GlobalEntityEnum?[]> outputs;
            /// <summary>
            /// Maps each input port to its per-bit entities, indexed by bit number. Used both for
            /// polled reads and for change events in inputChanged.
            /// </summary>
            protected Dictionary<PortId, ObdeTro.GlobalEntityEnum?[]> inputs;
            protected Dictionary<ObdeTro.GlobalEntityEnum, MaskedInput> maskedInputs;
            /// <summary>
            /// Describes multi-position switches. Each array lists the bit that marks each
            /// position, with null for a position that has no bit of its own; getAnalogInput
            /// returns the position index.
            /// </summary>
            protected Dictionary<ObdeTro.GlobalEntityEnum, InputBit[]> inputBitPackage;
            protected Dictionary<ObdeTro.GlobalEntityEnum, PortId> encoderPorts;
            /// <summary>
            /// Encoders read as an absolute knob position from 0 to 1023, rather than as step
            /// counts.
            /// </summary>
            protected Dictionary<ObdeTro.GlobalEntityEnum, PortId> encoderKnobPorts;
            protected Dictionary<ObdeTro.GlobalEntityEnum, PortId> analogPorts;
            /// <summary>
            /// Optional [min, max] pair per analog entity, used to rescale the raw reading.
            /// </summary>
            protected Dictionary<ObdeTro.GlobalEntityEnum, int[]> analogRanges;
            /// <summary>
            /// Maps servo ids from setHardware to the port that receives the value.
            /// </summary>
            protected Dictionary<int, PortId> servoPorts;
            /// <summary>
            /// Flattened list of all mapped output entities. It is built on the first setOutput and
            /// never rebuilt, so the maps, including any renaming, must be final before the first
            /// write.
            /// </summary>
            private ObdeTro.GlobalEntityEnum[] outputEntities;
            private ObdeTro.GlobalEntityEnum[] inputEntities;
            /// <summary>
            /// Current byte per output or servo port. setOutput edits bits in it, and pushData
            /// sends it.
            /// </summary>
            protected Dictionary<PortId, byte> lastValues = new Dictionary<PortId, byte>();
            /// <summary>
            /// Per-entity queue of input edges recorded by inputChanged and drained by
            /// getAnalogInput or processEvents. Every access locks the dictionary itself.
            /// </summary>
            internal Dictionary<ObdeTro.GlobalEntityEnum, Queue<bool>> inputEvents = new Dictionary<ObdeTro.GlobalEntityEnum, Queue<bool>>();
            /// <summary>
            /// Ports whose lastValues entry changed since the last pushData. The list is also the
            /// lock for its own access.
            /// </summary>
            private List<PortId> outputChangedPorts = new List<PortId>();
            /// <summary>
            /// Set at construction and refreshed by processStream on every record from the device.
            /// </summary>
            internal DateTime lastUpdated = DateTime.Now;
            private TextEncoder textLinesCache = new TextEncoder();

            public Board(ArduinoConnection manager, DeviceId dev)
            {
                this.manager = manager;
                this.dev = dev;
            }

            public abstract string nodeDescriptor
            {
                get;
            }

            /// <summary>
            /// Chooses the Board subclass for a device id; ids without a case return null and get
            /// no board. Units 1 and 2 of the same panel kind share a class and differ only by the
            /// unit number passed in.
            /// </summary>
            public static Board getStream(byte declaration, ArduinoConnection manager)
            {
                switch (declaration)
                {
                    case (byte)DeviceId.Device_10:
                        return new PaneOptions(manager, true);
                    case (byte)DeviceId.Device_11:
                        return new PaneOptions(manager, false);
                    case (byte)DeviceId.Device_12:
                        return new OverheadPanel2(manager);
                    case (byte)DeviceId.Device_13:
                        return new OverheadPanel3(manager);
                    case (byte)DeviceId.Device_14:
                        return new RadioManagementPanel(manager, 1, (DeviceId)declaration);
                    case (byte)DeviceId.Device_15:
                        return new ControlPanel(manager, 1, (DeviceId)declaration);
                    case (byte)DeviceId.Device_16:
                        return new RadioManagementPanel(manager, 2, (DeviceId)declaration);
                    case (byte)DeviceId.Device_17:
                        return new ControlPanel(manager, 2, (DeviceId)declaration);
                    case (byte)DeviceId.Device_21:
                        return new SelectorPanel(manager);
                    case (byte)DeviceId.Device_23:
                        return new DisplayPanelTenths(manager, NetworkConverter.AttachTemplate(49005), DeviceId.Device_23);
                    case (byte)DeviceId.Device_24:
                        return new DisplayPanelTenths(manager, NetworkConverter.AttachTemplate(48974), DeviceId.Device_24);
                    case (byte)DeviceId.Device_25:
                        return new DisplayPanelHundredths(manager, NetworkConverter.AttachTemplate(49072), DeviceId.Device_25);
                    case (byte)DeviceId.Device_26:
                        return new DisplayPanelHundredths(manager, NetworkConverter.AttachTemplate(49036), DeviceId.Device_26);
                }
                return null;
            }

            /// <summary>
            /// Sends each changed output port once with its latest byte, however many setOutput
            /// calls touched it since the previous flush. Holding the lock stops setOutput from
            /// adding ports while the list is being iterated and cleared.
            /// </summary>
            public virtual void pushData()
            {
                lock (outputChangedPorts)
                {
                    if (outputChangedPorts.Count > 0)
                    {
                        foreach (PortId p in outputChangedPorts)
                        {
                            ArduinoWrite(p, lastValues[p]);
                        }
                        outputChangedPorts.Clear();
                    }
                }
            }

            /// <summary>
            /// Passes the string, userValue and alignment to TextEncoder.Encode and sends the
            /// resulting bytes as one variable-length port write.
            /// </summary>
            protected void ArduinoWrite(PortId port, string value, byte userValue, System.Drawing.StringAlignment alignment)
            {
                ArduinoWrite(port, textLinesCache.Encode(value, userValue, alignment));
            }

            /// <summary>
            /// Renames an entity by substituting text in its enum member name and parsing the
            /// result. The new name must exist in GlobalEntityEnum, or Enum.Parse throws.
            /// </summary>
            protected static ObdeTro.GlobalEntityEnum renameEntity(ObdeTro.GlobalEntityEnum entity, string from, string to)
            {
                return (ObdeTro.GlobalEntityEnum)Enum.Parse(typeof(ObdeTro.GlobalEntityEnum), entity.ToString().Replace(from, to));
            }

            /// <summary>
            /// Passes null through unchanged, so unused bit slots stay unused after renaming.
            /// </summary>
            protected static ObdeTro.GlobalEntityEnum? renameOptionalEntity(ObdeTro.GlobalEntityEnum? entity, string from, string to)
            {
                if (!entity.HasValue)
                {
                    return null;
                }
                return renameEntity(entity.Value, from, to);
            }

            /// <summary>
            /// Same as renameOptionalEntity but also logs the old and new entity; used for the
            /// input map.
            /// </summary>
            private static ObdeTro.GlobalEntityEnum? renameLoggedEntity(ObdeTro.GlobalEntityEnum? entity, string from, string to)
            {
                ObdeTro.GlobalEntityEnum? renamed = renameOptionalEntity(entity, from, to);
                BeldaLor.Log.instance.log(string.Format(NetworkConverter.AttachTemplate(231833), from, to, entity.ToString(), renamed), false);
                return renamed;
            }

            /// <summary>
            /// Rewrites the entity maps for another unit or variant of a panel by renaming each
            /// entity. It reads the already-assigned fields, so subclass constructors call it last.
            /// It must also run before the first setOutput or getAnalogInput, because those cache
            /// the entity lists.
            /// </summary>
            protected void replaceEntities(string from, string to)
            {
                if (inputs != null)
                {
                    inputs = inputs.ToDictionary(c => c.Key, c => c.Value.Select(e => renameLoggedEntity(e, from, to)).ToArray());
                }
                if (outputs != null)
                {
                    outputs = outputs.ToDictionary(c => c.Key, c => c.Value.Select(e => renameOptionalEntity(e, from, to)).ToArray());
                }
                if (encoderPorts != null)
                {
                    encoderPorts = encoderPorts.ToDictionary(c => renameEntity(c.Key, from, to), c => c.Value);
                }
                if (encoderKnobPorts != null)
                {
                    encoderKnobPorts = encoderKnobPorts.ToDictionary(c => renameEntity(c.Key, from, to), c => c.Value);
                }
                if (analogPorts != null)
                {
                    analogPorts = analogPorts.ToDictionary(c => renameEntity(c.Key, from, to), c => c.Value);
                }
                if (inputBitPackage != null)
                {
                    inputBitPackage = inputBitPackage.ToDictionary(c => renameEntity(c.Key, from, to), c => c.Value);
                }
            }

            /// <summary>
            /// Every write is command 0x51 with a payload of device id, port, then the value bytes.
            /// Example: Device_12 (0xEC) writing 0x21 to Port1_Out (16) sends EC 10 21.
            /// </summary>
            protected void ArduinoWrite(PortId port, byte[] value)
            {
                byte[] payload = new byte[value.Length + 2];
                payload[0] = (byte)this.dev;
                payload[1] = (byte)port;
                Array.Copy(value, 0, payload, 2, value.Length);
                manager.sendCommand(0x51, payload);
            }

            /// <summary>
            /// The signed value is sent as its two's-complement byte, so −1 goes out as 0xFF.
            /// </summary>
            protected void ArduinoWrite(PortId port, sbyte value)
            {
                ArduinoWrite(port, (byte)value);
            }

            protected void ArduinoWrite(PortId port, byte value)
            {
                byte[] payload = new byte[3];
                payload[0] = (byte)this.dev;
                payload[1] = (byte)port;
                payload[2] = value;
                manager.sendCommand(0x51, payload);
            }

            /// <summary>
            /// Any non-zero value maps to state 2 and zero maps to state 0. Display boards override
            /// this overload so they can use the number itself.
            /// </summary>
            public virtual void setOutput(BeldaLor.GlobalEntityId entity, double value)
            {
                setOutput(entity, value != 0d ? (CyvoTor.IndicatorState)2 : (CyvoTor.IndicatorState)0);
            }

            /// <summary>
            /// Finds every bit slot mapped to the entity. It clears the bit for state 0 and sets it
            /// for any other state. Only the cached byte changes here; the port is marked for the
            /// next pushData. Example: lastValues 0b0000_0001, with an entity on bit 5 switched on,
            /// becomes 0b0010_0001.
            /// </summary>
            public virtual void setOutput(BeldaLor.GlobalEntityId entity, CyvoTor.IndicatorState on)
            {
                if (outputEntities == null)
                {
                    if (outputs != null)
                    {
                        outputEntities = outputs.Values.SelectMany(c => c).Where(c => c.HasValue).Select(c => c.Value).ToArray();
                    }
                }
                ObdeTro.GlobalEntityEnum a = (ObdeTro.GlobalEntityEnum)entity.GetId();

                if (outputEntities != null && outputEntities.Contains(a))  // if this is a key that we're actually responsible for
                {
                    foreach (PortId port in outputs.Keys)
                    {
                        for (int bit = 0; bit < outputs[port].Length; bit++)
                        {
                            if (outputs[port][bit].HasValue && outputs[port][bit].Value == a)
                            {
                                if (!lastValues.ContainsKey(port))
                                {
                                    lastValues[port] = 0;
                                }
                                byte v = lastValues[port];
                                if (on == (CyvoTor.IndicatorState)0)
                                {
                                    v &= (byte)~(1 << bit);
                                }
                                else
                                {
                                    v |= (byte)(1 << bit);
                                }
                                lastValues[port] = v;
                                lock (outputChangedPorts)
                                {
                                    if (!outputChangedPorts.Contains(port))
                                    {
                                        outputChangedPorts.Add(port);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Tries the board's sources in a fixed order and returns the first hit: queued input
            /// edges, encoder knobs, analog ports, multi-position switches, masked inputs, plain
            /// input bits, and finally encoder step counts. Null means the board does not map the
            /// entity or has no value for it yet.
            /// </summary>
            internal virtual int? getAnalogInput(BeldaLor.GlobalEntityId entity)
            {
                if (inputEntities == null)
                {
                    // Cached once. A board without inputs gets an empty array, so the later
                    // Contains check works without a null test.
                    inputEntities = inputs == null ? new ObdeTro.GlobalEntityEnum[0] : inputs.Values.SelectMany(c => c).Where(c => c.HasValue).Select(c => c.Value).ToArray();
                }

                ObdeTro.GlobalEntityEnum c = (ObdeTro.GlobalEntityEnum)entity.GetId();

                lock (inputEvents)
                {
                    // A queued edge takes priority over the current port state. A brief press that
                    // has already been released is therefore still reported once as 1.
                    if (inputEvents.ContainsKey(c))
                    {
                        if (inputEvents[c].Count > 0)
                        {
                            return inputEvents[c].Dequeue() ? 1 : 0;
                        }
                    }
                }

                if (encoderKnobPorts != null)
                {
                    if (encoderKnobPorts.ContainsKey(c))
                    {
                        // Computes a knob position. Accumulated steps are taken and cleared, each
                        // step moves the position by 30, and the start is 512 if nothing is stored
                        // yet. The result is clamped to 0–1023 and stored back for the next read.
                        // Example: stored 500 plus 3 steps gives 590; 500 minus 20 steps gives
                        // −100, clamped to 0.
                        byte arduinoPort = (byte)encoderKnobPorts[c];
                        int increments = this.manager.takeEncoderValue((byte)this.dev, arduinoPort).Value;
                        int? readIn = this.manager.getPortInput((byte)this.dev, arduinoPort);
                        int manualCmdValue = readIn.HasValue ? readIn.GetValueOrDefault() : 512;
                        manualCmdValue += increments * 30;
                        if (manualCmdValue < 0)
                        {
                            manualCmdValue = 0;
                        }
                        else if (manualCmdValue > 1023)
                        {
                            manualCmdValue = 1023;
                        }
                        manager.setPortInput((byte)this.dev, arduinoPort, manualCmdValue);
                        return manualCmdValue;
                    }
                }

                if (analogPorts != null)
                {
                    if (analogPorts.ContainsKey(c))
                    {
                        int[] range;
                        if (analogRanges == null || !analogRanges.ContainsKey(c))
                        {
                            range = null;
                        }
                        else
                        {
                            range = analogRanges[c];
                        }
                        int? readIn = this.manager.getPortInput((byte)this.dev, (byte)analogPorts[c]);
                        if (readIn.HasValue && range != null)
                        {
                            // Linear map of the reading onto the range, treating 1024 as full
                            // scale. Example: range {0, 100} and reading 512 give 0 + 100 × 0.5 =
                            // 50.
                            readIn = (int)Math.Round(range[0] + (range[1] - range[0]) * (readIn.Value / 1024.0));
                        }
                        return readIn;
                    }
                }

                if (inputBitPackage != null)
                {
                    if (inputBitPackage.ContainsKey(c))
                    {
                        // Returns the index of the first listed bit that is set. If none is set,
                        // it returns the index of the last null slot, or null when the array has
                        // no null slot. Example: {bit6, bit5, null, null, bit4} returns 0 when bit
                        // 6 is set and 3 when no bit is set.
                        int? z = null;
                        for (int n = 0; n < inputBitPackage[c].Length; n++)
                        {
                            if (inputBitPackage[c][n] == null)
                            {
                                z = n;
                            }
                            else if ((this.manager.getPortValue((byte)this.dev, (byte)inputBitPackage[c][n].port) >> inputBitPackage[c][n].bit & 1) != 0)
                            {
                                return n;
                            }
                        }
                        return z;
                    }
                }

                if (maskedInputs != null)
                {
                    if (maskedInputs.ContainsKey(c))
                    {
                        // Masks the port byte and returns the index of the first listed value
                        // equal to the result, or null when no listed value matches.
                        byte v = (byte)(this.manager.getPortValue((byte)this.dev, (byte)maskedInputs[c].port) & maskedInputs[c].mask);
                        int[] valueRange = maskedInputs[c].values;
                        for (int n = 0; n < valueRange.Length; n++)
                        {
                            if (valueRange[n] == v)
                            {
                                return n;
                            }
                        }
                        return null;
                    }
                }

                // Plain input bit: returns 1 if set and 0 if clear, and 0 for a port that has
                // never reported.
                if (inputEntities.Contains(c))
                {
                    foreach (PortId port in inputs.Keys)
                    {
                        for (int bit = 0; bit < inputs[port].Length; bit++)
                        {
                            ObdeTro.GlobalEntityEnum? input = inputs[port][bit];
                            if (input == c)
                            {
                                return (this.manager.getPortValue((byte)this.dev, (byte)port) >> bit & 1) == 0 ? 0 : 1;
                            }
                        }
                    }
                }
                else if (encoderPorts != null)
                {
                    // Encoder step counts are read, and cleared, only for entities that are not
                    // mapped as plain input bits.
                    if (encoderPorts.ContainsKey(c))
                    {
                        return this.manager.takeEncoderValue((byte)this.dev, (byte)encoderPorts[c]);
                    }
                }

                return null;
            }

            /// <summary>
            /// Rounds the value and shifts it right by 2 to fit one byte. It writes immediately,
            /// not through pushData, and only when the byte differs from the last one sent.
            /// Example: 1000 becomes 250.
            /// </summary>
            internal void setServo(int id, double value)
            {
                if (servoPorts != null)
                {
                    if (servoPorts.ContainsKey(id))
                    {
                        PortId port = servoPorts[id];
                        byte v = (byte)((int)Math.Round(value) >> 2);
                        if (!lastValues.ContainsKey(port) || lastValues[port] != v)
                        {
                            lastValues[port] = v;
                            ArduinoWrite(port, v);
                        }
                    }
                }
            }

            /// <summary>
            /// Hooks called by the connection: once per message for each device it touched, on each
            /// analog reading, and on each register record. Base boards ignore them.
            /// </summary>
            internal virtual void inputsReceived()
            {
            }

            internal virtual void analogChanged(PortId port, int value)
            {
            }

            internal virtual void registerChanged(PortId port, byte value)
            {
            }

            /// <summary>
            /// Walks the 8 bits from the low bit up, shifting both bytes right each pass, and
            /// queues the new state for each changed bit that maps to an entity. A state already
            /// waiting in the queue is not added again, so the queue holds at most one true and one
            /// false. Example: [true] followed by a release gives [true, false], and a further
            /// press leaves it unchanged.
            /// </summary>
            internal void inputChanged(byte port, byte value, byte changes)
            {
                if (inputs != null && inputs.ContainsKey((PortId)port))
                {
                    ObdeTro.GlobalEntityEnum?[] entities = inputs[(PortId)port];
                    for (int bit = 0; bit < 8; bit++)
                    {
                        if ((changes & 1) != 0)
                        {
                            if (entities.Length > bit)
                            {
                                if (entities[bit].HasValue)
                                {
                                    bool state = (value & 1) != 0;
                                    ObdeTro.GlobalEntityEnum e = entities[bit].Value;
                                    lock (inputEvents)
                                    {
                                        if (!inputEvents.ContainsKey(e))
                                        {
                                            inputEvents[e] = new Queue<bool>();
                                        }
                                        if (!inputEvents[e].Contains(state))
                                        {
                                            inputEvents[e].Enqueue(state);
                                        }
                                    }
                                }
                            }
                        }
                        changes >>= 1;
                        value >>= 1;
                    }
                }
                // processEvents runs even when no changed bit was mapped, so a subclass sees every
                // change notification.
                processEvents();
            }

            /// <summary>
            /// By default queued edges are left in place for getAnalogInput to consume.
            /// </summary>
            internal virtual void processEvents()
            {
            }
        }

        private sealed partial class PaneOptions : Board
        {
            public override string nodeDescriptor
            {
                get
                {
                    return "Overhead Panel 1";
                }
            }

            /// <summary>
            /// Drains every queue immediately, in dictionary order. For this panel, edges are
            /// forwarded as they arrive instead of being read back through getAnalogInput.
            /// </summary>
            internal override void processEvents()
            {
                lock (inputEvents)
                {
                    foreach (KeyValuePair<ObdeTro.GlobalEntityEnum, Queue<bool>> a in inputEvents)
                    {
                        ObdeTro.GlobalEntityEnum device = a.Key;
                        Queue<bool> states = a.Value;
                        while (states.Count > 0)
                        {
                            handleEvent(device, states.Dequeue());
                        }
                    }
                }
            }

            /// <summary>
            /// Echoes each edge to the console and reports it as 1 or 0 to
            /// FunctionService.QuoteImage.UpdateActivator.
            /// </summary>
            private void handleEvent(ObdeTro.GlobalEntityEnum device, bool state)
            {
                Console.WriteLine(device.ToString() + " = " + state.ToString());
                FunctionService.QuoteImage.UpdateActivator(device, state ? 1 : 0);
            }
        }

        /// <summary>
        /// Fixed panel for Device_12, mapped entirely in its constructor; it has no unit variants
        /// and overrides nothing except its tree label.
        /// </summary>
        private sealed class OverheadPanel2 : Board
        {
            public OverheadPanel2(ArduinoConnection manager) : base(manager, DeviceId.Device_12)
            {
                // One plain input port, with each of its eight bits mapped to one entity.
                inputs = new Dictionary<PortId, ObdeTro.GlobalEntityEnum?[]>()
                {
                    {
                        PortId.Port7_In, new ObdeTro.GlobalEntityEnum?[]
                        { (ObdeTro.GlobalEntityEnum)1428, (ObdeTro.GlobalEntityEnum)1427,
                        (ObdeTro.GlobalEntityEnum)1434, (ObdeTro.GlobalEntityEnum)1424,
                        (ObdeTro.GlobalEntityEnum)1425, (ObdeTro.GlobalEntityEnum)1426,
                        (ObdeTro.GlobalEntityEnum)1429, (ObdeTro.GlobalEntityEnum)1433 }
                    }
                };
                // For arrays without a null slot, a read returns null when none of their bits is
                // set. Arrays starting with null return 0 in that case, and entity 426 returns 3,
                // its last null slot.
                inputBitPackage = new Dictionary<ObdeTro.GlobalEntityEnum, InputBit[]>()
                {
                    {
                        (ObdeTro.GlobalEntityEnum)65,
                        new InputBit[]{ new InputBit(PortId.Port5_In, 2), new InputBit(PortId.Port5_In, 3), new InputBit(PortId.Port5_In, 1) }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)63,
                        new InputBit[]{ new InputBit(PortId.Port5_In, 6), new InputBit(PortId.Port5_In, 7), new InputBit(PortId.Port5_In, 5) }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)64,
                        new InputBit[]{ new InputBit(PortId.Port6_In, 6), new InputBit(PortId.Port6_In, 7), new InputBit(PortId.Port6_In, 5) }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)67,
                        new InputBit[]{ null, new InputBit(PortId.Port5_In, 4) }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)68,
                        new InputBit[]{ null, new InputBit(PortId.Port6_In, 4) }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)69,
                        new InputBit[]{ null, new InputBit(PortId.Port5_In, 0) }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)66,
                        new InputBit[]{ null, new InputBit(PortId.Port6_In, 3) }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)59,
                        new InputBit[]{ null, new InputBit(PortId.Port8_In, 4), new InputBit(PortId.Port8_In, 5) }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)60,
                        new InputBit[]{ null, new InputBit(PortId.Port8_In, 2), new InputBit(PortId.Port8_In, 3) }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)61,
                        new InputBit[]{ null, new InputBit(PortId.Port8_In, 6), new InputBit(PortId.Port8_In, 7) }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)62,
                        new InputBit[]{ null, new InputBit(PortId.Port8_In, 0), new InputBit(PortId.Port8_In, 1) }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)1427,
                        new InputBit[]{ null, new InputBit(PortId.Port6_In, 0) }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)1428,
                        new InputBit[]{ null, new InputBit(PortId.Port6_In, 1) }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)1429,
                        new InputBit[]{ null, new InputBit(PortId.Port6_In, 2) }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)509,
                        new InputBit[]{ null, new InputBit(PortId.Port4_In, 5) }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)510,
                        new InputBit[]{ null, new InputBit(PortId.Port4_In, 6) }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)312,
                        new InputBit[]{ null, new InputBit(PortId.Port4_In, 7) }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)303,
                        new InputBit[]{ new InputBit(PortId.Port3_In, 3), new InputBit(PortId.Port3_In, 2), new InputBit(PortId.Port3_In, 4) }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)304,
                        new InputBit[]{ new InputBit(PortId.Port3_In, 6), new InputBit(PortId.Port3_In, 5), new InputBit(PortId.Port3_In, 7) }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)306,
                        new InputBit[]{ null, new InputBit(PortId.Port4_In, 4) }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)1229,
                        new InputBit[]{ null, new InputBit(PortId.Port3_In, 1) }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)1228,
                        new InputBit[]{ null, new InputBit(PortId.Port3_In, 0) }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)1435,
                        new InputBit[]{ null, new InputBit(PortId.Port4_In, 3) }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)426,
                        new InputBit[]{ new InputBit(PortId.Port2_In, 6), new InputBit(PortId.Port2_In, 5), null, null, new InputBit(PortId.Port2_In, 4) }
                    },
                };
                // Bits 5 and 6 of Port1_Out carry the same entity, so they always switch together.
                // Bits 0–4 of that port and bit 3 of Port4_Out are unused.
                outputs = new Dictionary<PortId, ObdeTro.GlobalEntityEnum?[]>()
                {
                    {
                        PortId.Port1_Out, new ObdeTro.GlobalEntityEnum?[] { null, null, null, null, null, (ObdeTro.GlobalEntityEnum)311, (ObdeTro.GlobalEntityEnum)311, (ObdeTro.GlobalEntityEnum)72 }
                    },
                    {
                        PortId.Port2_Out, new ObdeTro.GlobalEntityEnum?[] { (ObdeTro.GlobalEntityEnum)82, (ObdeTro.GlobalEntityEnum)83, (ObdeTro.GlobalEntityEnum)81, (ObdeTro.GlobalEntityEnum)688, (ObdeTro.GlobalEntityEnum)689, (ObdeTro.GlobalEntityEnum)687, (ObdeTro.GlobalEntityEnum)78, (ObdeTro.GlobalEntityEnum)80 }
                    },
                    {
                        PortId.Port3_Out, new ObdeTro.GlobalEntityEnum?[] { (ObdeTro.GlobalEntityEnum)79, (ObdeTro.GlobalEntityEnum)70, (ObdeTro.GlobalEntityEnum)71, (ObdeTro.GlobalEntityEnum)73, (ObdeTro.GlobalEntityEnum)77, (ObdeTro.GlobalEntityEnum)76, (ObdeTro.GlobalEntityEnum)75, (ObdeTro.GlobalEntityEnum)74 }
                    },
                    {
                        PortId.Port4_Out, new ObdeTro.GlobalEntityEnum?[] { (ObdeTro.GlobalEntityEnum)309, (ObdeTro.GlobalEntityEnum)310, (ObdeTro.GlobalEntityEnum)305, null, (ObdeTro.GlobalEntityEnum)302, (ObdeTro.GlobalEntityEnum)307, (ObdeTro.GlobalEntityEnum)301, (ObdeTro.GlobalEntityEnum)308 }
                    }
                };
                // No analogRanges entry exists for these entities, so they return the reading
                // cached by processStream without rescaling.
                analogPorts = new Dictionary<ObdeTro.GlobalEntityEnum, PortId>()
                {
                    { (ObdeTro.GlobalEntityEnum)424, PortId.Analog1 },
                    { (ObdeTro.GlobalEntityEnum)425, PortId.Analog2 }
                };
            }

            public override string nodeDescriptor
            {
                get
                {
                    return "Overhead Panel 2";
                }
            }
        }

        private sealed class OverheadPanel3 : Board
        {
            /// <summary>
            /// Last duty cycle written to the registers. It starts at 0, so a first computed duty
            /// cycle of 0 is not sent.
            /// </summary>
            int overheadPanelBrightness;

            public OverheadPanel3(ArduinoConnection manager) : base(manager, DeviceId.Device_13)
            {
                inputBitPackage = new Dictionary<ObdeTro.GlobalEntityEnum, InputBit[]>()
                {
                    {
                        (ObdeTro.GlobalEntityEnum)612,
                        new InputBit[]{ null, new InputBit(PortId.Port1_In, 4), new InputBit(PortId.Port1_In, 5) }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)611,
                        new InputBit[]{ null, new InputBit(PortId.Port1_In, 1), new InputBit(PortId.Port1_In, 0) }
                    }
                };
                analogPorts = new Dictionary<ObdeTro.GlobalEntityEnum, PortId>()
                {
                    { (ObdeTro.GlobalEntityEnum)802, PortId.Analog2 }
                };
                outputs = new Dictionary<PortId, ObdeTro.GlobalEntityEnum?[]>()
                {
                    {
                        PortId.Port1_Out, new ObdeTro.GlobalEntityEnum?[] { (ObdeTro.GlobalEntityEnum)451, (ObdeTro.GlobalEntityEnum)452 }
                    },
                };
            }

            /// <summary>
            /// Entity 1230 also sets a 16-bit duty cycle split over Register1 (low byte) and
            /// Register2 (high byte), written only when it changes. Example: value 5 gives 512 +
            /// round(512 × 0.5) = 768 = 0x0300, sent as 0x00 then 0x03; value 10 gives 1024.
            /// </summary>
            public override void setOutput(BeldaLor.GlobalEntityId entity, double value)
            {
                base.setOutput(entity, value);
                if (entity.GetId() == 1230)
                {
                    int dutyCycle = 512 + (int)Math.Round(512 * (value / 10));
                    if (dutyCycle != overheadPanelBrightness)
                    {
                        overheadPanelBrightness = dutyCycle;
                        ArduinoWrite(PortId.Register1, (byte)(dutyCycle & 0xFF));
                        ArduinoWrite(PortId.Register2, (byte)(dutyCycle >> 8));
                    }
                }
            }

            public override string nodeDescriptor
            {
                get
                {
                    return "Overhead Panel 3";
                }
            }
        }

        /// <summary>
        /// Two-line numeric display used for Device_25 and Device_26, with one entity feeding the
        /// top line and another the bottom line. The second variant renames its entity maps,
        /// replacing the first variant's descriptor text with its own.
        /// </summary>
        private sealed class DisplayPanelHundredths : Board
        {
            private string descriptor;
            private ObdeTro.GlobalEntityEnum top, bottom;

            public DisplayPanelHundredths(ArduinoConnection manager, string descriptor, DeviceId dev) : base(manager, dev)
            {
                this.descriptor = descriptor;
                encoderPorts = new Dictionary<ObdeTro.GlobalEntityEnum, PortId>
                {
                    { (ObdeTro.GlobalEntityEnum)491, PortId.Encoder1 },
                    { (ObdeTro.GlobalEntityEnum)498, PortId.Encoder2 }
                };
                inputs = new Dictionary<PortId, ObdeTro.GlobalEntityEnum?[]>
                {
                    {
                        PortId.Port11_In, new ObdeTro.GlobalEntityEnum?[] {
                            (ObdeTro.GlobalEntityEnum)444, null, null, null, null, null, null,
                            (ObdeTro.GlobalEntityEnum)1301 }
                    }
                };
                // The two variants listen to different top and bottom entities, chosen by
                // comparing the descriptor with the first variant's.
                if (descriptor == NetworkConverter.AttachTemplate(49072))
                {
                    top = (ObdeTro.GlobalEntityEnum)431;
                    bottom = (ObdeTro.GlobalEntityEnum)432;
                }
                else
                {
                    top = (ObdeTro.GlobalEntityEnum)433;
                    bottom = (ObdeTro.GlobalEntityEnum)434;
                }
                if (descriptor != NetworkConverter.AttachTemplate(49072))
                {
                    replaceEntities(NetworkConverter.AttachTemplate(49072), descriptor);
                }
            }

            public override string nodeDescriptor
            {
                get
                {
                    return descriptor;
                }
            }

            private void updateLine(bool top, int pos)
            {
                // −1 blanks the line; otherwise the value is shown with two decimals,
                // right-aligned with userValue 6. Example: 1234 shows 12.34 and 5 shows 00.05.
                string display = (pos == -1) ? "" : string.Format("{0:00}.{1:00}", pos / 100, pos % 100);
                ArduinoWrite(top ? PortId.TextLine1 : PortId.TextLine2, display, 6, System.Drawing.StringAlignment.Far);
            }

            /// <summary>
            /// Only the top and bottom entities are handled here; the base double overload is not
            /// called.
            /// </summary>
            public override void setOutput(BeldaLor.GlobalEntityId entity, double value)
            {
                ObdeTro.GlobalEntityEnum var = (ObdeTro.GlobalEntityEnum)entity.GetId();
                if (var == top)
                {
                    updateLine(true, (int)value);
                }
                else if (var == bottom)
                {
                    updateLine(false, (int)value);
                }
            }
        }

        private sealed class DisplayPanelTenths : Board
        {
            private string descriptor;
            private ObdeTro.GlobalEntityEnum top, bottom;

            public DisplayPanelTenths(ArduinoConnection manager, string descriptor, DeviceId dev) : base(manager, dev)
            {
                this.descriptor = descriptor;
                encoderPorts = new Dictionary<ObdeTro.GlobalEntityEnum, PortId>
                {
                    { (ObdeTro.GlobalEntityEnum)491, PortId.Encoder1 },
                    { (ObdeTro.GlobalEntityEnum)498, PortId.Encoder2 }
                };
                inputs = new Dictionary<PortId, ObdeTro.GlobalEntityEnum?[]>
                {
                    {
                        PortId.Port11_In, new ObdeTro.GlobalEntityEnum?[] {
                            (ObdeTro.GlobalEntityEnum)843, null, null, null,
                            (ObdeTro.GlobalEntityEnum)1299 }
                    }
                };
                inputBitPackage = new Dictionary<ObdeTro.GlobalEntityEnum, InputBit[]>()
                {
                    {
                        (ObdeTro.GlobalEntityEnum)1218,
                        new InputBit[]{ null, new InputBit(PortId.Port1_In, 6), new InputBit(PortId.Port1_In, 7) }
                    }
                };
                outputs = new Dictionary<PortId, ObdeTro.GlobalEntityEnum?[]>
                {
                    {
                        PortId.Port1_Out, new ObdeTro.GlobalEntityEnum?[] {
                            (ObdeTro.GlobalEntityEnum)1297, (ObdeTro.GlobalEntityEnum)1295 }
                    }
                };
                // As in the hundredths panel, the descriptor picks which top and bottom entities
                // this variant listens to.
                if (descriptor == NetworkConverter.AttachTemplate(49005))
                {
                    top = (ObdeTro.GlobalEntityEnum)435;
                    bottom = (ObdeTro.GlobalEntityEnum)631;
                }
                else
                {
                    top = (ObdeTro.GlobalEntityEnum)436;
                    bottom = (ObdeTro.GlobalEntityEnum)632;
                }
                if (descriptor != NetworkConverter.AttachTemplate(49005))
                {
                    replaceEntities(NetworkConverter.AttachTemplate(49005), descriptor);
                }
            }

            public override string nodeDescriptor
            {
                get
                {
                    return descriptor;
                }
            }

            private void updateLine(bool top, int pos)
            {
                // −1 blanks the line; otherwise one decimal is shown. Example: 1234 shows 123.4
                // and 56 shows 05.6.
                string display = (pos == -1) ? "" : string.Format("{0:00}.{1}", pos / 10, pos % 10);
                ArduinoWrite(top ? PortId.TextLine1 : PortId.TextLine2, display, 6, System.Drawing.StringAlignment.Far);
            }

            /// <summary>
            /// Routes only the two display entities to their lines; the base overload is not
            /// called.
            /// </summary>
            public override void setOutput(BeldaLor.GlobalEntityId entity, double value)
            {
                ObdeTro.GlobalEntityEnum var = (ObdeTro.GlobalEntityEnum)entity.GetId();
                if (var == top)
                {
                    updateLine(true, (int)value);
                }
                else if (var == bottom)
                {
                    updateLine(false, (int)value);
                }
            }
        }

        /// <summary>
        /// Two-line display where each line is driven by a mode entity and a value entity, and a
        /// change to either rewrites that line. A shared override entity replaces both lines at
        /// once. Unit 2 renames both its entity maps and its descriptor list.
        /// </summary>
        private sealed class RadioManagementPanel : Board
        {
            int currentId;
            bool overrideDisplay;
            double topValue, bottomValue, topMode, bottomMode;
            /// <summary>
            /// Entities for top mode, top value, bottom mode and bottom value, in that order;
            /// setOutput depends on these positions.
            /// </summary>
            ObdeTro.GlobalEntityEnum?[] descriptorList;

            public RadioManagementPanel(ArduinoConnection manager, int currentId, DeviceId declaration) : base(manager, declaration)
            {
                this.currentId = currentId;
                descriptorList = new ObdeTro.GlobalEntityEnum?[]
                {
                    (ObdeTro.GlobalEntityEnum)1200,
                    (ObdeTro.GlobalEntityEnum)1202,
                    (ObdeTro.GlobalEntityEnum)1204,
                    (ObdeTro.GlobalEntityEnum)1206
                };
                outputs = new Dictionary<PortId, ObdeTro.GlobalEntityEnum?[]>()
                {
                    {
                        PortId.Port2_Out, new ObdeTro.GlobalEntityEnum?[]
                        {
                            (ObdeTro.GlobalEntityEnum)1194,
                            (ObdeTro.GlobalEntityEnum)1185,
                            (ObdeTro.GlobalEntityEnum)1224,
                            (ObdeTro.GlobalEntityEnum)1181,
                            (ObdeTro.GlobalEntityEnum)1178,
                            (ObdeTro.GlobalEntityEnum)1190
                        }
                    },
                };
                inputs = new Dictionary<PortId, ObdeTro.GlobalEntityEnum?[]>()
                {
                    {
                        PortId.Port2_In, new ObdeTro.GlobalEntityEnum?[]
                        {
                            (ObdeTro.GlobalEntityEnum)1196,
                            (ObdeTro.GlobalEntityEnum)1192,
                            (ObdeTro.GlobalEntityEnum)1226,
                            (ObdeTro.GlobalEntityEnum)1183,
                            (ObdeTro.GlobalEntityEnum)1210,
                            (ObdeTro.GlobalEntityEnum)1180,
                            (ObdeTro.GlobalEntityEnum)1176,
                            (ObdeTro.GlobalEntityEnum)1188
                        }
                    },
                };
                analogPorts = new Dictionary<ObdeTro.GlobalEntityEnum, PortId>()
                {
                    { (ObdeTro.GlobalEntityEnum)1208, PortId.Analog1 },
                };
                encoderPorts = new Dictionary<ObdeTro.GlobalEntityEnum, PortId>()
                {
                    { (ObdeTro.GlobalEntityEnum)1172, PortId.Encoder1 },
                    { (ObdeTro.GlobalEntityEnum)1174, PortId.Encoder2 },
                };
                if (currentId != 1)
                {
                    replaceEntities(NetworkConverter.AttachTemplate(99563), string.Format(NetworkConverter.AttachTemplate(99572), currentId));
                    // descriptorList is not one of the maps replaceEntities handles, so it is
                    // renamed separately with the same from and to text.
                    descriptorList = renameForUnit(descriptorList, currentId);
                }
            }

            public override string nodeDescriptor
            {
                get
                {
                    return string.Format(NetworkConverter.AttachTemplate(54520), currentId);
                }
            }

            private ObdeTro.GlobalEntityEnum?[] renameForUnit(ObdeTro.GlobalEntityEnum?[] original_id, int currentId)
            {
                return original_id.Select(c => renameOptionalEntity(c, NetworkConverter.AttachTemplate(99563), string.Format(NetworkConverter.AttachTemplate(99572), currentId))).ToArray();
            }

            private void updateLine()
            {
                updateLine(true);
                updateLine(false);
            }

            private void updateLine(bool top)
            {
                string line = "";

                int v = (int)(top ? topValue : bottomValue);
                // The mode arrives as a double and is truncated to an int before conversion to the
                // enum.
                ObdeTro.RMPDisplayMode mode = (ObdeTro.RMPDisplayMode)(int)(top ? topMode : bottomMode);
                if (overrideDisplay)
                {
                    line = NetworkConverter.AttachTemplate(176524);
                }
                else
                {
                    // Modes 2 and 3 split the integer value. Mode 2 passes v / 100 as a double
                    // formatted with the invariant culture; mode 3 passes v / 1000 and v % 1000 as
                    // integers. Example: v = 121500 gives 121 and 500 in mode 3, and 1215.0 in
                    // mode 2. Modes not listed leave the line blank.
                    switch (mode)
                    {
                        case (ObdeTro.RMPDisplayMode)0:
                            line = "";
                            break;
                        case (ObdeTro.RMPDisplayMode)1:
                            line = NetworkConverter.AttachTemplate(223593);
                            break;
                        case (ObdeTro.RMPDisplayMode)4:
                            line = string.Format(NetworkConverter.AttachTemplate(223606), v);
                            break;
                        case (ObdeTro.RMPDisplayMode)2:
                            line = string.Format(System.Globalization.CultureInfo.InvariantCulture, NetworkConverter.AttachTemplate(65181), (double)v / 100);
                            break;
                        case (ObdeTro.RMPDisplayMode)3:
                            line = string.Format(NetworkConverter.AttachTemplate(175102), v / 1000, v % 1000);
                            break;
                        case (ObdeTro.RMPDisplayMode)5:
                            line = NetworkConverter.AttachTemplate(223627);
                            break;
                    }
                }
                ArduinoWrite(top ? PortId.TextLine1 : PortId.TextLine2, line, 6, System.Drawing.StringAlignment.Far);
            }

            /// <summary>
            /// The value carries a mode, a number or the override flag, depending on which entity
            /// it is for. The base overload is not called.
            /// </summary>
            public override void setOutput(BeldaLor.GlobalEntityId entity, double on)
            {
                ObdeTro.GlobalEntityEnum hwId = (ObdeTro.GlobalEntityEnum)entity.GetId();
                if (hwId == (ObdeTro.GlobalEntityEnum)643)
                {
                    overrideDisplay = on != 0;
                    updateLine();
                }
                else if (hwId == descriptorList[0])
                {
                    topMode = on;
                    updateLine(true);
                }
                else if (hwId == descriptorList[1])
                {
                    topValue = on;
                    updateLine(true);
                }
                else if (hwId == descriptorList[2])
                {
                    bottomMode = on;
                    updateLine(false);
                }
                else if (hwId == descriptorList[3])
                {
                    bottomValue = on;
                    updateLine(false);
                }
            }
        }

        /// <summary>
        /// Panel used for Device_15 and Device_17, with plain input and output bits, one
        /// three-position switch, and fourteen encoder knobs read as 0–1023 positions. Unit 2
        /// derives its entities by renaming the formatted unit-1 marker to the unit-2 marker.
        /// </summary>
        private sealed class ControlPanel : Board
        {
            private int currentId;

            public ControlPanel(ArduinoConnection manager, int currentId, DeviceId declaration) : base(manager, declaration)
            {
                this.currentId = currentId;
                inputs = new Dictionary<PortId, ObdeTro.GlobalEntityEnum?[]>()
                {
                    {
                        PortId.Port1_In, new ObdeTro.GlobalEntityEnum?[]
                        { (ObdeTro.GlobalEntityEnum)371, (ObdeTro.GlobalEntityEnum)373, (ObdeTro.GlobalEntityEnum)1323, (ObdeTro.GlobalEntityEnum)1329, (ObdeTro.GlobalEntityEnum)1335, (ObdeTro.GlobalEntityEnum)1341, (ObdeTro.GlobalEntityEnum)1347, (ObdeTro.GlobalEntityEnum)1318 }
                    },
                    {
                        PortId.Port2_In, new ObdeTro.GlobalEntityEnum?[]
                        { (ObdeTro.GlobalEntityEnum)357, (ObdeTro.GlobalEntityEnum)358, (ObdeTro.GlobalEntityEnum)1319, (ObdeTro.GlobalEntityEnum)1325, (ObdeTro.GlobalEntityEnum)1331, (ObdeTro.GlobalEntityEnum)1337, (ObdeTro.GlobalEntityEnum)1343, (ObdeTro.GlobalEntityEnum)1130 }
                    },
                    {
                        PortId.Port3_In, new ObdeTro.GlobalEntityEnum?[]
                        { (ObdeTro.GlobalEntityEnum)359, (ObdeTro.GlobalEntityEnum)360, (ObdeTro.GlobalEntityEnum)367, (ObdeTro.GlobalEntityEnum)369, (ObdeTro.GlobalEntityEnum)361, (ObdeTro.GlobalEntityEnum)1142 }
                    },
                    {
                        PortId.Port4_In, new ObdeTro.GlobalEntityEnum?[]
                        { (ObdeTro.GlobalEntityEnum)1124, (ObdeTro.GlobalEntityEnum)1118, (ObdeTro.GlobalEntityEnum)1106 }
                    }
                };
                inputBitPackage = new Dictionary<ObdeTro.GlobalEntityEnum, InputBit[]>()
                {
                    {
                        (ObdeTro.GlobalEntityEnum)739,
                        new InputBit[]{ new InputBit(PortId.Port4_In, 5), new InputBit(PortId.Port4_In, 4), new InputBit(PortId.Port4_In, 6) }
                    }
                };
                outputs = new Dictionary<PortId, ObdeTro.GlobalEntityEnum?[]>()
                {
                    {
                        PortId.Port1_Out, new ObdeTro.GlobalEntityEnum?[]
                        { (ObdeTro.GlobalEntityEnum)372, (ObdeTro.GlobalEntityEnum)374, (ObdeTro.GlobalEntityEnum)1324, (ObdeTro.GlobalEntityEnum)1330, (ObdeTro.GlobalEntityEnum)1336, (ObdeTro.GlobalEntityEnum)1342, (ObdeTro.GlobalEntityEnum)1348, (ObdeTro.GlobalEntityEnum)1349 }
                    },
                    {
                        PortId.Port2_Out, new ObdeTro.GlobalEntityEnum?[]
                        { (ObdeTro.GlobalEntityEnum)362, (ObdeTro.GlobalEntityEnum)363, (ObdeTro.GlobalEntityEnum)1321, (ObdeTro.GlobalEntityEnum)1327, (ObdeTro.GlobalEntityEnum)1333, (ObdeTro.GlobalEntityEnum)1339, (ObdeTro.GlobalEntityEnum)1345, (ObdeTro.GlobalEntityEnum)1132 }
                    },
                    {
                        PortId.Port3_Out, new ObdeTro.GlobalEntityEnum?[]
                        { (ObdeTro.GlobalEntityEnum)364, (ObdeTro.GlobalEntityEnum)365, (ObdeTro.GlobalEntityEnum)368, (ObdeTro.GlobalEntityEnum)370, (ObdeTro.GlobalEntityEnum)366, (ObdeTro.GlobalEntityEnum)1144 }
                    }
                };
                encoderKnobPorts = new Dictionary<ObdeTro.GlobalEntityEnum, PortId>
                {
                    { (ObdeTro.GlobalEntityEnum)741, PortId.Encoder1 },
                    { (ObdeTro.GlobalEntityEnum)742, PortId.Encoder2 },
                    { (ObdeTro.GlobalEntityEnum)1322, PortId.Encoder3 },
                    { (ObdeTro.GlobalEntityEnum)1328, PortId.Encoder4 },
                    { (ObdeTro.GlobalEntityEnum)1334, PortId.Encoder5 },
                    { (ObdeTro.GlobalEntityEnum)1340, PortId.Encoder6 },
                    { (ObdeTro.GlobalEntityEnum)1346, PortId.Encoder7 },
                    { (ObdeTro.GlobalEntityEnum)1133, PortId.Encoder8 },
                    { (ObdeTro.GlobalEntityEnum)743, PortId.Encoder9 },
                    { (ObdeTro.GlobalEntityEnum)744, PortId.Encoder10 },
                    { (ObdeTro.GlobalEntityEnum)745, PortId.Encoder11 },
                    { (ObdeTro.GlobalEntityEnum)746, PortId.Encoder12 },
                    { (ObdeTro.GlobalEntityEnum)747, PortId.Encoder13 },
                    { (ObdeTro.GlobalEntityEnum)1145, PortId.Encoder14 },
                };
                if (currentId != 1)
                {
                    replaceEntities(string.Format(NetworkConverter.AttachTemplate(223640), 1), string.Format(NetworkConverter.AttachTemplate(223640), currentId));
                }
            }

            public override string nodeDescriptor
            {
                get
                {
                    return string.Format(NetworkConverter.AttachTemplate(220717), currentId);
                }
            }
        }

        private sealed class SelectorPanel : Board
        {
            /// <summary>
            /// Starts at 0, so the display shows a number until a −1 selection arrives.
            /// </summary>
            private int selection;
            private bool overrideDisplay;

            public SelectorPanel(ArduinoConnection manager) : base(manager, DeviceId.Device_21)
            {
                inputs = new Dictionary<PortId, ObdeTro.GlobalEntityEnum?[]>()
                {
                    {
                        PortId.Port2_In, new ObdeTro.GlobalEntityEnum?[]
                        { (ObdeTro.GlobalEntityEnum)88 }
                    },
                };
                inputBitPackage = new Dictionary<ObdeTro.GlobalEntityEnum, InputBit[]>
                {
                    {
                        (ObdeTro.GlobalEntityEnum)1292,
                        new InputBit []
                        {
                            null,
                            new InputBit (PortId.Port1_In, 0)
                        }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)1291,
                        new InputBit []
                        {
                            null,
                            new InputBit (PortId.Port1_In, 1)
                        }
                    },
                    {
                        (ObdeTro.GlobalEntityEnum)87,
                        new InputBit []
                        {
                            new InputBit (PortId.Port1_In, 6),
                            new InputBit (PortId.Port1_In, 5),
                            new InputBit (PortId.Port1_In, 4),
                            new InputBit (PortId.Port1_In, 3),
                            new InputBit (PortId.Port1_In, 2),
                            new InputBit (PortId.Port1_In, 7),
                        }
                    },
                };
                outputs = new Dictionary<PortId, ObdeTro.GlobalEntityEnum?[]>()
                {
                    {
                        PortId.Port1_Out, new ObdeTro.GlobalEntityEnum?[]
                        { (ObdeTro.GlobalEntityEnum)90, null, null, null, (ObdeTro.GlobalEntityEnum)1293, (ObdeTro.GlobalEntityEnum)1294 }
                    },
                };
                encoderPorts = new Dictionary<ObdeTro.GlobalEntityEnum, PortId>()
                {
                   { (ObdeTro.GlobalEntityEnum)505, PortId.Encoder1 },
                   { (ObdeTro.GlobalEntityEnum)506, PortId.Encoder2 },
                   { (ObdeTro.GlobalEntityEnum)507, PortId.Encoder3 },
                   { (ObdeTro.GlobalEntityEnum)508, PortId.Encoder4 },
                };
            }

            /// <summary>
            /// A selection of −1 shows a fixed text; otherwise the formatted number is shown, or
            /// 8888 while the override is on. The line is written left-aligned to TextLine1 with
            /// userValue 5.
            /// </summary>
            private void updateLine()
            {
                string line;
                if (selection == -1)
                {
                    line = NetworkConverter.AttachTemplate(215197);
                }
                else
                {
                    line = string.Format(NetworkConverter.AttachTemplate(46547), overrideDisplay ? 8888 : selection);
                }
                ArduinoWrite(PortId.TextLine1, line, 5, System.Drawing.StringAlignment.Near);
            }

            /// <summary>
            /// Calls the base first so any mapped output bits still update, then refreshes the text
            /// line when the entity is the selection or the override.
            /// </summary>
            public override void setOutput(BeldaLor.GlobalEntityId entity, double value)
            {
                base.setOutput(entity, value);
                ObdeTro.GlobalEntityEnum var = (ObdeTro.GlobalEntityEnum)entity.GetId();
                if (var == (ObdeTro.GlobalEntityEnum)628)
                {
                    selection = (int)value;
                    updateLine();
                }
                else if (var == (ObdeTro.GlobalEntityEnum)643)
                {
                    overrideDisplay = value != 0;
                    updateLine();
                }
            }

            public override string nodeDescriptor
            {
                get
                {
                    return NetworkConverter.AttachTemplate(102700);
                }
            }
        }

        /// <summary>
        /// Identifies one bit of one input port, used as a position marker in inputBitPackage.
        /// </summary>
        private sealed class InputBit
        {
            public PortId port;
            public byte bit;

            public InputBit(PortId port, byte bit)
            {
                this.port = port;
                this.bit = bit;
            }
        }

        /// <summary>
        /// A port, a mask applied to its byte, and the list of values whose index getAnalogInput
        /// reports.
        /// </summary>
        private sealed class MaskedInput
        {
            public PortId port;
            public int mask;
            public int[] values;

            public MaskedInput(PortId port, int mask, int[] values)
            {
                this.port = port;
                this.mask = mask;
                this.values = values;
            }
        }

        /// <summary>
        /// Device, analog port and right shift that getAxisInput reads for one axis.
        /// </summary>
        private sealed class AxisSource
        {
            public DeviceId device;
            public PortId port;
            public int shift;

            public AxisSource(DeviceId device, PortId port, int shift)
            {
                this.device = device;
                this.port = port;
                this.shift = shift;
            }
        }

        /// <summary>
        /// Root tree node returned by identification. Its children are rebuilt from the connections
        /// whenever notifyHardwareChanged is set.
        /// </summary>
        private TreeNode desc;

        /// <summary>
        /// Set from the receive and maintenance paths when boards or version data change, and
        /// cleared by process after it notifies the host.
        /// </summary>
        private bool notifyHardwareChanged;

        /// <summary>
        /// Connections owned by this instance; each constructor adds one.
        /// </summary>
        private List<ArduinoConnection> arduinoDevices = new List<ArduinoConnection>();

        /// <summary>
        /// The single hardware entry yielded by getHardwareEntries.
        /// </summary>
        private CyvoTor.HardwareEntry optionsHandle = new CyvoTor.HardwareEntry(NetworkConverter.AttachTemplate(54017), TextFileProvider.parentNames, NetworkConverter.AttachTemplate(54040), 0, 0, true, false, false, 1, 0);

        /// <summary>
        /// Opens the FTDI device by serial number and configures 115200 baud, no flow control, and
        /// 8 data bits. The library's zero codes are used for stop bits and parity, which select
        /// one stop bit and no parity. This setup runs before SerialConnection registers for
        /// receive events.
        /// </summary>
        internal SymbolStream(string serial)
        {
            FTDI device = new FTDI();
            FTDI.FT_STATUS ftStatus = device.OpenBySerialNumber(serial);
            ftStatus = device.SetBaudRate(115200);
            ftStatus = device.SetFlowControl(0, 0x0, 0x0);
            ftStatus = device.SetDataCharacteristics(8, 0, 0);
            desc = new TreeNode(NetworkConverter.AttachTemplate(54049));
            arduinoDevices.Add(new SerialConnection(this, device));
        }

        /// <summary>
        /// UDP variant; connecting and retrying are handled inside UdpConnection.
        /// </summary>
        internal SymbolStream(IPEndPoint endPoint)
        {
            desc = new TreeNode(NetworkConverter.AttachTemplate(54049));
            arduinoDevices.Add(new UdpConnection(this, endPoint));
        }

        public string driver
        {
            get
            {
                return NetworkConverter.AttachTemplate(54017);
            }
        }

        /// <summary>
        /// Produces one entry per board across all connections, each prefixed with a fixed text.
        /// </summary>
        public IEnumerable<string> buildHardwareList()
        {
            return arduinoDevices.SelectMany(c => c.nodes).Select(name => NetworkConverter.AttachTemplate(224225) + name);
        }

        /// <summary>
        /// Sends command 18 with payload 1 on every connection, then polls every 100 ms, for at
        /// most ten tries (about one second), until no connection reports queued packets. Serial
        /// links always report false, so with only serial connections the wait ends immediately.
        /// </summary>
        public void close()
        {
            arduinoDevices.ForEach(c => c.sendCommand(18, new byte[] { 1 }));
            for (int i = 0; i < 10; i++)
            {
                if (!arduinoDevices.Any(c => c.sending))
                {
                    break;
                }
                Thread.Sleep(100);
            }
        }

        public void fastProcess()
        {
        }

        /// <summary>
        /// Treats address.port as an axis number and answers from the first connection that maps
        /// it.
        /// </summary>
        public int? getAnalogInput(CyvoTor.HardwareAddress address)
        {
            foreach (ArduinoConnection manager in arduinoDevices)
            {
                int? v = manager.getAxisInput(address.port);
                if (v != null)
                {
                    return v;
                }
            }
            return null;
        }

        public int? getAnalogInput(CyvoTor.HardwareAddress address, int min, int max)
        {
            int? value = getAnalogInput(address);
            if (value.HasValue)
            {
                // Scales the 0–1023 reading into [min, max], truncating toward zero. Example: min
                // 0, max 100 and reading 512 give (int)(51200 / 1023) = 50; a reading of 1023
                // gives 100.
                return min + (int)(((max - min) * (double)value.Value) / 1023.0);
            }
            return null;
        }

        public int? getEncoder(CyvoTor.HardwareAddress address)
        {
            return null;
        }

        public IEnumerable<CyvoTor.HardwareEntry> getHardwareEntries()
        {
            yield return optionsHandle;
        }

        public bool? getInput(CyvoTor.HardwareAddress address)
        {
            return null;
        }

        public bool hardwareReady()
        {
            return true;
        }

        public TreeNode identification()
        {
            return desc;
        }

        /// <summary>
        /// Must be called periodically, because it is the only place that consumes
        /// notifyHardwareChanged and runs each connection's maintain. A flag raised by maintain
        /// itself is picked up on the following call.
        /// </summary>
        public void process()
        {
            if (notifyHardwareChanged)
            {
                CyvoTor.Hal.instance.notifyHardwareChanged();
                notifyHardwareChanged = false;
                desc.Nodes.Clear();
                arduinoDevices.ForEach(UpdateNode);
            }
            arduinoDevices.ForEach(c => c.maintain());
        }

        /// <summary>
        /// Returns the first non-null value from the connections, in list order.
        /// </summary>
        public int? getGlobalInput(BeldaLor.GlobalEntityId entity)
        {
            foreach (ArduinoConnection manager in arduinoDevices)
            {
                int? v = manager.getGlobalInput(entity);
                if (v != null)
                {
                    return v;
                }
            }
            return null;
        }

        /// <summary>
        /// IndicatorState writes go to the boards' bit-output path, unlike the double overload
        /// below, which display boards intercept.
        /// </summary>
        public void setGlobalOutput(BeldaLor.GlobalEntityId entity, CyvoTor.IndicatorState state)
        {
            foreach (ArduinoConnection manager in arduinoDevices)
            {
                manager.setHardwareProcessed(entity, state);
            }
        }

        /// <summary>
        /// Sent as a double 1 or 0, so display boards receive it through their double overload and
        /// base boards map 1 to state 2.
        /// </summary>
        public void setGlobalGate(BeldaLor.GlobalEntityId entity, bool value)
        {
            foreach (ArduinoConnection manager in arduinoDevices)
                manager.setHardwareProcessed(entity, (double)(value ? 1 : 0));
        }

        public void setGlobalGauge(BeldaLor.GlobalEntityId entity, double value)
        {
        }

        public void setGlobalOutput(BeldaLor.GlobalEntityId entity, double value)
        {
            foreach (ArduinoConnection manager in arduinoDevices)
            {
                manager.setHardwareProcessed(entity, value);
            }
        }

        public void setGlobalGaugePower(BeldaLor.GlobalEntityId entity, bool hasPower, bool backLight)
        {
        }

        public void setIndicatorIntensities(Dictionary<BeldaLor.IndicatorColor, int[]> indicatorIntensities)
        {
        }

        public void setDimMode(bool mode)
        {
        }

        public void setPowerEnable(CyvoTor.HardwareAddress address, bool power, bool backLight)
        {
        }

        public void setLightTest(bool test)
        {
        }

        public void setMapping(Dictionary<CyvoTor.IOElement, CyvoTor.HardwareAddress[]> mapping)
        {
        }

        public void setOutput(CyvoTor.HardwareAddress address, CyvoTor.LCDContent value)
        {
        }

        public void setOutput(CyvoTor.HardwareAddress address, CyvoTor.IndicatorState state, BeldaLor.IndicatorColor color)
        {
        }

        public void setOutput(CyvoTor.HardwareAddress address, bool value)
        {
        }

        /// <summary>
        /// Passes address.port as a servo id; each board writes only if it maps that id.
        /// </summary>
        public void setOutput(CyvoTor.HardwareAddress address, double value)
        {
            foreach (ArduinoConnection manager in arduinoDevices)
            {
                manager.setHardware(address.port, value);
            }
        }

        /// <summary>
        /// Adds the connection's freshly rebuilt node to desc.
        /// </summary>
        private void UpdateNode(ArduinoConnection arduino)
        {
            desc.Nodes.Add(arduino.root);
        }
    }
}
