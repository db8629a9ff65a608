/*
 * Drives a serial-attached control unit through one lazily created shared instance. A background
 * thread opens the port named by the static idPosition, retrying every five seconds, and flushes
 * queued command bytes every 100 ms. Bytes received from the port are decoded into per-unit,
 * per-port values that getInput reads back. setMapping and setOutput encode two-byte commands into
 * the output queue. The input and output queues are each locked because the serial event thread,
 * the worker thread and callers reach them from different threads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using CyvoTor;
using BeldaLor;
using Image = System.Drawing.Image;
using File = System.IO.File;
using ObdeTro;
using System.ComponentModel;

namespace ZenreVio
{
    internal sealed class QueueToken : INormalHardwareImplementor
    {
        #region variables

        /// <summary>
        /// The shared instance handed out by DisableActivity. Once the constructor has thrown,
        /// creationFailed stops any further attempt.
        /// </summary>
        private static QueueToken instance;
        private readonly Queue<byte> inputBuffer = new Queue<byte>();

        /// <summary>
        /// Outer key is the unit number as a decimal string, the form StoreInput writes and
        /// getInput looks up through HardwareAddress.serial. The inner map holds the last decoded
        /// data word per port.
        /// </summary>
        private Dictionary<string, Dictionary<int, int>> inputValues =
            new Dictionary<string, Dictionary<int, int>>();

        /// <summary>
        /// Bytes waiting to be written. SendByte fills this queue from any thread and WorkerLoop
        /// drains it, both under a lock on this queue.
        /// </summary>
        private readonly Queue<byte> outputBuffer = new Queue<byte>();

        /// <summary>
        /// Distinct unit numbers found by setMapping, each sent an initial command at the end of
        /// that call.
        /// </summary>
        private readonly List<int> serials = new List<int>();

        /// <summary>
        /// Every mapped indicator or gate address; close switches each of them off.
        /// </summary>
        private readonly List<HardwareAddress> outputAddresses = new List<HardwareAddress>();

        /// <summary>
        /// Log target for port status messages. identification attaches it under the node it
        /// returns.
        /// </summary>
        private TreeNode statusNode = new TreeNode();

        private static bool creationFailed;

        /// <summary>
        /// Port name used by every open attempt. ViewConverter.createImplementor assigns it, so a
        /// value set after construction takes effect on the next reconnect.
        /// </summary>
        public static string idPosition;

        private bool dimMode;

        private Dictionary<IndicatorColor, int[]> indicatorIntensities;

        private SafeSerialPort serialPort;

        private Thread workerThread;

        #endregion

        #region structors

        /// <summary>
        /// The constructor only starts the worker, and the port is opened on that thread. A missing
        /// port therefore does not fail construction; the loop keeps retrying it. Marking the
        /// thread as background keeps it from holding the process open.
        /// </summary>
        private QueueToken()
        {
            workerThread = new Thread(WorkerLoop);
            workerThread.IsBackground = true;
            workerThread.Start();
        }

        #endregion

        #region others

        private void OpenPort()
        {
            try
            {
                BeldaLor.Log.log(statusNode, "PEDESTALConverter", "Trying to open " + idPosition + " ...", false);

                // Opens at 19200 baud with 8 data bits, no parity and two stop bits. The receive
                // handler is attached only after Open succeeds.
                this.serialPort = new SafeSerialPort(idPosition, 19200, Parity.None, 8, StopBits.Two);
                this.serialPort.Open();
                this.serialPort.DataReceived +=
                    new System.IO.Ports.SerialDataReceivedEventHandler(OnDataReceived);

                BeldaLor.Log.log(statusNode, "PEDESTALConverter", "Listening on " + idPosition + " ...", false);
                Hal.instance.notifyHardwareChanged();
            }
            catch (Exception ex)
            {
                // A port that failed partway is closed and cleared so that WorkerLoop sleeps 5 s
                // and then calls OpenPort again.
                BeldaLor.Log.log(statusNode, "PEDESTALConverter", "serial initialization error: " + ex.Message, true);
                try
                {
                    this.serialPort.Close();
                }
                catch (Exception)
                {
                }

                this.serialPort = null;
            }
        }

        private void WorkerLoop()
        {
            while (true)
            {
                if (this.serialPort == null)
                    OpenPort();

                if (this.serialPort == null)
                    Thread.Sleep(5000);
                else
                {
                    try
                    {
                        lock (outputBuffer)
                        {
                            // The count is read inside the lock, so the dequeue loop takes exactly
                            // the bytes queued so far.
                            int num = outputBuffer.Count;
                            if (num > 0)
                            {
                                byte[] buffer = new Byte[num];
                                int i = 0;
                                while (i < num)
                                    buffer[i++] = outputBuffer.Dequeue();
                                // Bytes are dequeued before Write runs, so the bytes of a failed
                                // write are not queued again.
                                this.serialPort.Write(buffer, 0, num);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        BeldaLor.Log.log(statusNode, "PEDESTALConverter", "data transmission error: " + ex.Message,
                            true);
                        try
                        {
                            this.serialPort.Close();
                        }
                        catch (Exception)
                        {
                        }

                        // Clearing the port sends the next iteration back to OpenPort, and the
                        // notification reports the loss.
                        this.serialPort = null;
                        Hal.instance.notifyHardwareChanged();
                    }

                    // Commands queued within one 100 ms window go out together in a single write.
                    Thread.Sleep(100);
                }
            }

            // ReSharper disable once FunctionNeverReturns
        }
        void OnDataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            lock (inputBuffer)
            {
                int num = this.serialPort.BytesToRead;
                byte[] readBuffer = new Byte[num];
                int numRead = this.serialPort.Read(readBuffer, 0, num);

                foreach (byte c in readBuffer)
                {
                    inputBuffer.Enqueue(c);
                }


                // A message is at least three bytes. A shorter tail stays queued until more data
                // arrives, which keeps messages aligned across receive events.
                while (inputBuffer.Count >= 3)
                    ParseMessage();
            }
        }

        private void ParseMessage()
        {
            // First byte: bit 7 marks the start, bits 2-6 hold the unit, bit 1 is port bit 7 and
            // bit 0 is data bit 0. Example b0=0x8F: (0x8F&0x7F)>>2=3 is the unit, (0x8F>>1)&1=1 so
            // port = second byte | 128, and data bit 0 = 1.
            byte b0 = inputBuffer.Dequeue();
            byte addr = (byte) ((b0 & 0x7F) >> 2);
            int port = inputBuffer.Dequeue() | (((b0 >> 1) & 0x1) << 7);
            byte b2 = inputBuffer.Dequeue();
            byte b3 = 0, b4 = 0, b5 = 0;
            // Three extension bytes are taken only when at least three remain and the next byte
            // has bit 7 clear, meaning it does not start a new message.
            if (inputBuffer.Count > 2)
            {
                if ((inputBuffer.Peek() >> 7) == 0)
                {
                    b3 = inputBuffer.Dequeue();
                    b4 = inputBuffer.Dequeue();
                    b5 = inputBuffer.Dequeue();
                }
            }

            // b2 is placed from bit 1, b3 from bit 8, b4 from bit 16 and b5 from bit 22, on top of
            // bit 0 from b0.
            int data = (b0 & 0x1) | (b2 << 1) | (b3 << 8) | (b4 << 16) | (b5 << 22);
            this.StoreInput(addr, port, data);
        }

        private void StoreInput(byte addr, int port, int data)
        {
            Dictionary<int, int> map;
            // The first message from a unit creates its port map. Later messages overwrite that
            // port's entry.
            if (!inputValues.ContainsKey(addr.ToString()))
                map = inputValues[addr.ToString()] = new Dictionary<int, int>();
            else
                map = inputValues[addr.ToString()];

            map[port] = data;
        }

        public void process()
        {
        }

        public void fastProcess()
        {
        }

        public TreeNode identification()
        {
            var res = new TreeNode("Eγκιονος Control Unit");
            // The tag points the status node back to its new parent, under which it is then added
            // as a child.
            statusNode.Tag = res;
            int nray = res.Nodes.Add(statusNode);
            return res;
        }

        public void close()
        {
            if (this.serialPort == null)
                return;

            // Every mapped output is switched off. The 200 ms wait spans two WorkerLoop flush
            // cycles, giving those commands time to go out before the port closes.
            foreach (HardwareAddress address in outputAddresses)
                setOutput(address, false);

            Thread.Sleep(200);

            try
            {
                this.serialPort.Close();
            }
            catch
            {
            }
        }

        public bool hardwareReady()
        {
            return true;
        }

        public void setLightTest(bool test)
        {
        }


        public bool? getInput(HardwareAddress address)
        {
            // Returns null until a message has arrived for that unit and port. After that, a
            // stored value of zero reads as true and anything else as false.
            if (!inputValues.ContainsKey(address.serial))
                return null;

            Dictionary<int, int> map = inputValues[address.serial];
            if (map == null || !map.ContainsKey(address.port))
                return null;
            return map[address.port] == 0;
        }

        public void setMapping(Dictionary<IOElement, HardwareAddress[]> mapping)
        {
            outputAddresses.Clear();
            serials.Clear();
            if (mapping != null)
            {
                foreach (IOElement element in mapping.Keys)
                {
                    HardwareAddress[] addresses = mapping[element];
                    for (int i = 0; i < addresses.Length; i++)
                    {
                        var address = addresses[i];
                        if (address != null)
                        {
                            // The serial text must parse as an integer, otherwise int.Parse throws
                            // and the rest of the mapping is not processed.
                            int serial = int.Parse(address.serial);

                            if (!serials.Contains(serial))
                                serials.Add(serial);

                            // Only indicators and gates become outputs. Other elements contribute
                            // just their unit number.
                            if (element is Indicator||element is IOGate)
                                AddOutput(element, address);
                        }
                    }
                }
            }

            // Each referenced unit receives address 0x80 with value off. SendCommand encodes this
            // as first byte 0x80|2|serial<<2 and second byte 0x00.
            foreach (int serial in serials)
                SendCommand(serial, 0x80, false);
        }


          void AddOutput(IOElement element, HardwareAddress address)
        {
            outputAddresses.Add(address);
        }

        #endregion

        #region public Properties

        /// <summary>
        /// Creates the instance on first access. After a failed construction it returns null on
        /// every later access without trying again.
        /// </summary>
        public static QueueToken DisableActivity
        {
            get
            {
                if (instance != null)
                    return instance;

                if (creationFailed)
                    return null;

                try
                {
                    instance = new QueueToken();
                    return instance;
                }
                catch (Exception)
                {
                    creationFailed = true;
                    return null;
                }
            }
        }

        public IEnumerable<HardwareEntry> getHardwareEntries()
        {
            // Ten fixed entries with identical numeric and flag arguments, differing only in the
            // label.
            yield return new HardwareEntry("Eγκιονος", "Γιονος", "Rub Sheet 1", 64, 64, false, false, false, 0, 0);
            yield return new HardwareEntry("Eγκιονος", "Γιονος", "Sidewall Pnl 1", 64, 64, false, false, false, 0, 0);
            yield return new HardwareEntry("Eγκιονος", "Γιονος", "Rub Sheet 2", 64, 64, false, false, false, 0, 0);
            yield return new HardwareEntry("Eγκιονος", "Γιονος", "JumpSeat Override", 64, 64, false, false, false, 0, 0);
            yield return new HardwareEntry("Eγκιονος", "Γιονος", "Rub Sheet 3", 64, 64, false, false, false, 0, 0);
            yield return new HardwareEntry("Eγκιονος", "Γιονος", "Sidewall Pnl 2", 64, 64, false, false, false, 0, 0);
            yield return new HardwareEntry("Eγκιονος", "Γιονος", "Window Handle", 64, 64, false, false, false, 0, 0);
            yield return new HardwareEntry("Eγκιονος", "Γιονος", "AttendantPanel", 64, 64, false, false, false, 0, 0);
            yield return new HardwareEntry("Eγκιονος", "Γιονος", "Rub Sheet 4", 64, 64, false, false, false, 0, 0);
            yield return new HardwareEntry("Eγκιονος", "Γιονος", "Rub Sheet 5", 64, 64, false, false, false, 0, 0);
        }

        public IEnumerable<string> buildHardwareList()
        {
            yield return "Description of {0} Port {1}" + idPosition;
        }

        public void setIndicatorIntensities(Dictionary<IndicatorColor, int[]> indicatorIntensities)
        {
            this.indicatorIntensities = indicatorIntensities;
        }

        public void setDimMode(bool mode)
        {
            dimMode = mode;
        }

        public void setOutput(HardwareAddress address, LCDContent value)
        {
            throw new NotSupportedException();
        }

        public int? getEncoder(HardwareAddress address)
        {
            return null;
        }

        public void setOutput(HardwareAddress address, IndicatorState state, IndicatorColor color)
        {
            // The colour is ignored. BRIGHT and NORMAL switch the output on; every other state
            // switches it off.
            setOutput(address, (state == IndicatorState.BRIGHT || state == IndicatorState.NORMAL));
        }

        private void SendByte(byte value)
        {
            lock (outputBuffer)
                outputBuffer.Enqueue(value);
        }

        public void setOutput(HardwareAddress address, double value)
        {
            throw new NotSupportedException();
        }

        private void SendCommand(int serial, byte address, bool value)
        {
            // Encodes in the same layout the input parser reads: bit 7 set, bit 1 carrying address
            // bit 7, bits 2-6 the unit, bit 0 the value. The second byte holds the low seven
            // address bits. Example serial 3, address 0x80, off: i=2, addr=0, b0=0x80|2|12|0=0x8E,
            // then 0x00.
            var v = value ? 1 : 0;
            var addr = address;
            int i = 0;
            if (addr >= 0x80)
            {
                i = 2;
                addr &= 0x7F;
            }

            byte b0 = (byte)(0x80 | i | serial << 2 | v);
            SendByte(b0);
            SendByte(addr);
        }

        public void setOutput(HardwareAddress address, bool value)
        {
            var serial = int.Parse(address.serial);
            var port = address.port;
            var serialNum = port >> 4;
            port &= 0x7;
            int addr;
            if (serialNum < 4)
                addr = 0x58 + 8 * serialNum;
            else
                addr = 0xC8 + 8 * serialNum;

            SendCommand(serial, (byte)(addr + port), value);
        }

        public void setPowerEnable(HardwareAddress address, bool power, bool backLight)
        {
        }

        public int? getAnalogInput(HardwareAddress address, int min, int max)
        {
            throw new NotSupportedException();
        }

        public int? getAnalogInput(HardwareAddress address)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region public Properties

        public string driver
        {
            get
            {
                return "Eγκιονος";
            }
        }

        #endregion
    }
}
