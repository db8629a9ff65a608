/*
 * Drives a set of serial-attached gauges on one COM port through the INormalHardwareImplementor
 * interface. process, fastProcess, setOutput and the global-gauge methods turn simulator and
 * mapping state into MenuLoader messages, and they queue a message only when its value differs
 * from the last one sent. LoadProject queues these messages under a lock. A background thread
 * opens the port at 38400 baud, retries every five seconds after a failure, and drains the queue
 * one six-byte frame at a time. Incoming bytes are read in 25-byte records, and an altimeter
 * record feeds a pressure value back to PathTree.EditClient.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using CyvoTor;
using BeldaLor;
using ObdeTro;

namespace ZenreVio
{
    internal sealed class ProjectTable : INormalHardwareImplementor
    {
        public const string filterSet = "flightIllusion";
        private HardwareEntry optionsHandle;

        /// <summary>
        /// True only while the port is open; buildHardwareList and close check it before doing
        /// anything.
        /// </summary>
        private bool timerAvailable = false;
        private SafeSerialPort childPath;
        /// <summary>
        /// Pending messages shared by the caller threads (through LoadProject) and the sender
        /// thread; every access locks the queue itself.
        /// </summary>
        private readonly Queue<MenuLoader> outputInitialized = new Queue<MenuLoader>();
        private Dictionary<IOElement, HardwareAddress[]> lastKeywords;
        private TreeNode activeLine;
        private string idPosition;
        /// <summary>
        /// Extra gauge addresses that receive the same backlight command as the Overspeed entity in
        /// setGlobalGaugePower.
        /// </summary>
        private readonly List<int> namesCache = new List<int>();

        /// <summary>
        /// Maps a global entity to its gauge address; setGlobalGauge and setGlobalGaugePower ignore
        /// an entity that has no entry here.
        /// </summary>
        private Dictionary<GlobalEntityEnum, int> addressLength = new Dictionary<GlobalEntityEnum, int>();
        private Dictionary<GlobalEntityEnum, Calibrator> nameInitialized = new Dictionary<GlobalEntityEnum, Calibrator>();
        /// <summary>
        /// LoadProject signals this so the sender thread wakes before its 10 ms wait runs out.
        /// </summary>
        private readonly AutoResetEvent activeTimer = new AutoResetEvent(false);
        /// <summary>
        /// Receive buffer; SearchComponent appends to it and consumes it 25 bytes at a time.
        /// </summary>
        private readonly List<byte> outputMap = new List<byte>();

        /// <summary>
        /// Last indicated altitude sent by fastProcess.
        /// </summary>
        private int generatorEnabled = 0;
        /// <summary>
        /// Time of the last altimeter poll in process.
        /// </summary>
        private DateTime versionID = System.DateTime.Now;

        /// <summary>
        /// Device ids sent as the first payload byte of a frame; SearchComponent recognises a
        /// received altimeter record by the same 101.
        /// </summary>
        internal enum InstrumentEnum
        {
            Altimeter = 101,
            Clock1 = 104,
            Clock2 = 204,
            RMI = 130
        }

        /// <summary>
        /// Last pressure-unit choice sent to the altimeter. It stays null until the first process
        /// call, so that call always sends it. SearchComponent also reads it to decide whether to
        /// scale.
        /// </summary>
        private bool? namesCount = null;
        /// <summary>
        /// Last value of the clock setting read in process; nextPath holds the time the clocks were
        /// last set.
        /// </summary>
        private int handlerHeader;
        private DateTime nextPath = DateTime.Now;
        /// <summary>
        /// Last distances sent for arm 1 and arm 2; NaN means no valid distance.
        /// </summary>
        private double lockAvailable = double.NaN;
        private double versionInitialized = double.NaN;
        /// <summary>
        /// Last four needle values sent to the RMI.
        /// </summary>
        private short[] managerInitialized = new short[] { 0, 0, 0, 0 };
        /// <summary>
        /// Last heading-invalid state sent to the RMI.
        /// </summary>
        private bool optionsLength = false;
        private short reasonSet = 0;
        /// <summary>
        /// Last value queued for each gauge address; CleanVector uses it to skip repeats.
        /// </summary>
        private readonly Dictionary<int, short> firstOutput = new Dictionary<int, short>();
        private double previousCaption = double.NaN;
        /// <summary>
        /// VspeedMode gate; while it is true, SortAssembly sends a fixed 1150 instead of the
        /// calibrated speed.
        /// </summary>
        private bool lockCount = true;

        /// <summary>
        /// One driver per COM port: the sender loop (ClearRegistry) opens the port and keeps it
        /// open; the gauges are one hardware entry under the configurator's family.
        /// </summary>
        internal ProjectTable(string comport)
        {
            idPosition = comport;
            activeLine = new TreeNode(comport);
            optionsHandle = new HardwareEntry(filterSet, NetworkConverter.AttachTemplate(91547), comport, 0, 0, true, false, false);
            // The sender thread owns the port: it opens it, writes to it and reopens it after
            // errors. IsBackground stops the thread from keeping the process alive.
            Thread sender = new Thread(ClearRegistry);
            sender.IsBackground = true;
            sender.Start();
        }

        /// <summary>
        /// Opens the port (38400 baud, 8N1) and hooks the receive handler. It then queues the clock
        /// setup and, when FunctionManager.urlCount is set, the altimeter unit message. Any failure
        /// leaves childPath null, which makes ClearRegistry wait five seconds and call this again.
        /// </summary>
        private void ListPane()
        {
            try
            {
                Log.log(activeLine, NetworkConverter.AttachTemplate(92999), NetworkConverter.AttachTemplate(93030) + idPosition + NetworkConverter.AttachTemplate(93047), false);
                childPath = new SafeSerialPort(idPosition, 38400, Parity.None, 8, StopBits.One);
                childPath.Open();
                childPath.DataReceived += SearchComponent;

                timerAvailable = true;
                Log.log(activeLine, NetworkConverter.AttachTemplate(92999), NetworkConverter.AttachTemplate(93078) + idPosition +
                    NetworkConverter.AttachTemplate(93047), false);
                CyvoTor.Hal.instance.notifyHardwareChanged();

                ExitControl();
                if (FunctionManager.urlCount)
                {
                    LoadProject(MenuLoader.LoadMethod(true));
                }
            }
            catch (Exception ex)
            {
                Log.log(activeLine, NetworkConverter.AttachTemplate(92999), NetworkConverter.AttachTemplate(93093) + ex.Message, true);
                // childPath may still be null if the constructor threw; the inner catch absorbs
                // that case as well as a failing Close.
                try { childPath.Close(); } catch (Exception) { }
                childPath = null;
            }
        }
        /// <summary>
        /// Queues four messages built from the current time of PathTree.EditClient: the date and
        /// the seconds of day, for each of the two clocks.
        /// </summary>
        private void ExitControl()
        {
            MenuLoader[] menu = MenuLoader.InsertNode(PathTree.EditClient.currentTime());
            for (int i = 0; i < menu.Length; ++i)
            {
                MenuLoader menu1 = menu[i];
                LoadProject(menu1);
            }
        }

        /// <summary>
        /// Runs on the port's receive thread. Records are taken from the front of the buffer 25
        /// bytes at a time, so this relies on record boundaries lining up with the buffer start.
        /// Leftover bytes wait for the next event.
        /// </summary>
        private void SearchComponent(object closeValue, SerialDataReceivedEventArgs e)
        {
            int byteCount = childPath.BytesToRead;
            byte[] buffer = new byte[byteCount];
            int val = childPath.Read(buffer, 0, byteCount);

            outputMap.AddRange(buffer);

            while (outputMap.Count >= 25)
            {
                if (outputMap[1] == 101)
                {
                    // Big-endian 16-bit value from bytes 6 and 7.
                    double inHg = (outputMap[6] << 8) | outputMap[7];
                    // Scales when urlCount is set or the last process call chose the inches
                    // setting; for example, a raw 2992 divided by 2.953 gives about 1013.2.
                    if (!FunctionManager.urlCount && namesCount != true)
                    {
                    }
                    else
                    {
                        inHg /= 2.953f;
                    }
                    // With urlCount set, a result below 900 is not passed on; the unit message is
                    // queued again instead.
                    if (FunctionManager.urlCount && inHg < 900)
                    {
                        LoadProject(MenuLoader.LoadMethod(true));
                    }
                    else
                    {
                        PathTree.EditClient.UncheckDrive(inHg);
                    }
                }
                // Every 25-byte record is removed, whether or not its second byte is 101.
                outputMap.RemoveRange(0, 25);
            }
        }

        /// <summary>
        /// Sender loop. It sends at most one frame per pass and starts the next pass at once after
        /// a send, so a full queue drains without waiting. With nothing to send, it waits up to 10
        /// ms or until LoadProject signals.
        /// </summary>
        private void ClearRegistry()
        {
            while (true)
            {
                if (childPath == null)
                {
                    ListPane();
                }
                if (childPath == null)
                {
                    Thread.Sleep(5000);
                }
                else
                {
                    try
                    {

                        byte[] copy = null;
                        // The frame is built under the lock but written outside it, so LoadProject
                        // callers are not held up by serial I/O.
                        lock (outputInitialized)
                        {
                            if (outputInitialized.Count > 0)
                            {
                                MenuLoader menu = outputInitialized.Dequeue();
                                // The command byte always has bit 3 set; bit 2 comes from
                                // activePath, bit 1 from dataAvailable and bit 0 from keywordsMap.
                                // Those two payload bits are then forced to 1 in postPane and
                                // fieldInitialized, so neither payload byte is ever zero. Example:
                                // command 5, keywordsMap 0x02 and dataAvailable 0 give 0x58, 0x03
                                // and 0x02.
                                byte selectorLength = (byte)((8) | (menu.activePath ? 0b100 : 0)
                                    | ((menu.dataAvailable & 0b10) >> 1 << 1) | (menu.keywordsMap & 0b1));
                                byte chartName = (byte)(menu.propStoreLength << 4 | selectorLength);
                                byte postPane = (byte)(menu.keywordsMap | 0b1);
                                byte fieldInitialized = (byte)(menu.dataAvailable | 0b10);

                                // Frame layout: a leading 0, the device id, the command byte, two
                                // payload bytes and a trailing 255.
                                copy = new byte[6] { 0, menu.parentVersion, chartName, postPane, fieldInitialized, 255 };
                            }
                        }

                        if (copy != null)
                        {
                            childPath.Write(copy, 0, copy.Length);
                            childPath.BaseStream.Flush();
                            continue;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A send failure drops the port and reports the change; the next pass
                        // reopens it through ListPane.
                        Log.log(NetworkConverter.AttachTemplate(92999), NetworkConverter.AttachTemplate(93134) + ex.Message,
                            true);
                        try { childPath.Close(); } catch (Exception) { }
                        childPath = null;
                        timerAvailable = false;
                        CyvoTor.Hal.instance.notifyHardwareChanged();
                    }
                    // Returns early when LoadProject sets the event; the result itself is not
                    // used.
                    bool m = activeTimer.WaitOne(10);
                }
            }
        }

        /// <summary>
        /// Root node for the configuration tree, with this port's log node beneath it.
        /// </summary>
        public TreeNode identification()
        {
            TreeNode root = new TreeNode(NetworkConverter.AttachTemplate(93149));
            int o = root.Nodes.Add(activeLine);
            return root;
        }

        public IEnumerable<HardwareEntry> getHardwareEntries()
        {
            yield return optionsHandle;
        }

        public Int32? getEncoder(HardwareAddress address)
        {
            return null;
        }

        /// <summary>
        /// Lists the port only while it is open.
        /// </summary>
        public IEnumerable<string> buildHardwareList()
        {
            if (timerAvailable)
            {
                yield return NetworkConverter.AttachTemplate(224885) + idPosition;
            }
        }

        public bool hardwareReady()
        {
            return true;
        }

        public void setIndicatorIntensities(Dictionary<IndicatorColor, Int32[]> indicatorIntensities)
        {
        }

        public void setDimMode(bool mode)
        {
        }

        public void setLightTest(bool test)
        {
        }

        /// <summary>
        /// Kept so that close can switch off the backlight of every mapped address.
        /// </summary>
        public void setMapping(Dictionary<IOElement, HardwareAddress[]> mapping)
        {
            this.lastKeywords = mapping;
        }

        public bool? getInput(HardwareAddress address)
        {
            throw new NotImplementedException();
        }

        public void setOutput(HardwareAddress address, LCDContent value)
        {
            throw new NotImplementedException();
        }

        public void setOutput(HardwareAddress address, IndicatorState state, IndicatorColor color)
        {
            throw new NotImplementedException();
        }

        public void setOutput(HardwareAddress address, Boolean value)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Called periodically. It queues only what changed since the previous call for the
        /// altimeter unit, the clocks and the RMI, plus a poll of the altimeter every second.
        /// </summary>
        public void process()
        {
            EFIS efis1 = PathTree.EditClient.navigation.fms.CleanAction()[0];
            // A change in this choice, or the first call, sends the unit message; SearchComponent
            // reads namesCount so it scales received pressure the same way.
            bool usesQnh = FunctionManager.urlCount || efis1.qnhInches;
            if (namesCount == null || usesQnh != namesCount)
            {
                namesCount = usesQnh;
                LoadProject(MenuLoader.LoadMethod(usesQnh));
            }

            // True once more than one second has passed since the last poll.
            if (DateTime.Now.AddSeconds(-1).CompareTo(versionID) > 0)
            {
                versionID = DateTime.Now;
                LoadProject(MenuLoader.SearchConnection(InstrumentEnum.Altimeter));
            }

            int parentVersion = OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.HandleCanvasType);
            // The clocks are set again whenever the setting changes, and every five seconds while
            // it equals 2.
            if (parentVersion != handlerHeader || (handlerHeader == 2 && DateTime.Now.CompareTo(nextPath.AddSeconds(5)) > 0))
            {
                handlerHeader = parentVersion;
                nextPath = DateTime.Now;
                ExitControl();
            }
            double[] param = PathTree.EditClient.SelectControl(AnchorFactory.InstrumentEnum.DEArm1);
            double[] param1 = PathTree.EditClient.SelectControl(AnchorFactory.InstrumentEnum.DEArm2);
            bool[] filterProcessor = PathTree.EditClient.AttachMenu(AnchorFactory.KeyLoader.Arm1);
            bool[] filterPath = PathTree.EditClient.AttachMenu(AnchorFactory.KeyLoader.Arm2);

            // A distance is used only when flags 0 and 1 of its arm are both set; otherwise it is
            // NaN.
            double setDefinitions = (filterProcessor[0] && filterProcessor[1]) ? param[4] : double.NaN;
            double activeHandler = (filterPath[0] && filterPath[1]) ? param1[4] : double.NaN;

            // NaN never equals NaN, so two NaNs pass this test. The inner check stops NaN from
            // being resent on every call, while a change to NaN is still sent once.
            if (setDefinitions != lockAvailable)
            {
                if (!double.IsNaN(lockAvailable) || !double.IsNaN(setDefinitions))
                {
                    lockAvailable = setDefinitions;
                    LoadProject(MenuLoader.CheckActivator(true, setDefinitions));
                }
            }

            if (activeHandler != versionInitialized)
            {
                if (!double.IsNaN(versionInitialized) || !double.IsNaN(activeHandler))
                {
                    versionInitialized = activeHandler;
                    LoadProject(MenuLoader.CheckActivator(false, activeHandler));
                }
            }

            short[] dataInitialized = new short[4];
            double folderSet = PathTree.EditClient.navigation.adirs.irs[0].hasHeading ?
                PathTree.EditClient.navigation.adirs.irs[0].headingMag : double.NaN;
            bool memberSet = double.IsNaN(folderSet);
            // Without a heading, every needle gets 4351; a needle whose arm flags rule it out gets
            // 4352.
            if (double.IsNaN(folderSet))
            {
                dataInitialized[0] = dataInitialized[1] = dataInitialized[2] = dataInitialized[3] = 4351;
            }
            else
            {
                if (!filterProcessor[0] || filterProcessor[2])
                {
                    dataInitialized[0] = 4352;
                }
                else
                {
                    // Relative bearing scaled to 4319 counts per full turn. For example, bearing
                    // 90 with heading 30 gives (90-180-30+360)%360 = 240, and 4319*240/360 rounds
                    // to 2879.
                    dataInitialized[0] = (short)Math.Round((4094 + 225) * ((param[2] - 180 - folderSet + 360) % 360) / 360d);
                }
                if (!filterProcessor[6])
                {
                    dataInitialized[1] = 4352;
                }
                else
                {
                    // This needle is scaled from the raw angle in param[3], with no heading
                    // subtracted.
                    dataInitialized[1] = (short)Math.Round((4094 + 225) * param[3] / 360d);
                }
                if (!filterPath[0] || filterPath[2])
                {
                    dataInitialized[2] = 4352;
                }
                else
                {
                    dataInitialized[2] = (short)Math.Round((4094 + 225) * ((param1[2] - 180 - folderSet + 360) % 360) / 360d);
                }
                if (!filterPath[6])
                {
                    dataInitialized[3] = 4352;
                }
                else
                {
                    dataInitialized[3] = (short)Math.Round((4094 + 225) * param1[3] / 360d);
                }
            }

            if (memberSet != optionsLength)
            {
                optionsLength = memberSet;
                // Command 14 with 0x0303 when the heading is invalid, and 0 when it is valid.
                LoadProject(new MenuLoader(130, 14, (optionsLength ? 3 : 0) << 8 | (optionsLength ? 3 : 0)));
            }
            // Command 9 needle messages. Bit 15 is always set and bits 13 and 14 give the needle
            // index 0 to 3; values up to 4352 stay below bit 13. For example, needle 2 at 2879 is
            // sent as 0xCB3F.
            if (managerInitialized[0] != dataInitialized[0])
            {
                LoadProject(new MenuLoader(130, 9, dataInitialized[0] | 0b1000000000000000));
            }
            if (managerInitialized[1] != dataInitialized[1])
            {
                LoadProject(new MenuLoader(130, 9, dataInitialized[1] | 0b0010000000000000 | 0b1000000000000000));
            }
            if (managerInitialized[2] != dataInitialized[2])
            {
                LoadProject(new MenuLoader(130, 9, dataInitialized[2] | 0b0100000000000000 | 0b1000000000000000));
            }
            if (managerInitialized[3] != dataInitialized[3])
            {
                LoadProject(new MenuLoader(130, 9, dataInitialized[3] | 0b0010000000000000 | 0b0100000000000000 | 0b1000000000000000));
            }

            // Heading scaled to 4607 counts per turn; for example, 90 degrees gives 1151.75, which
            // rounds to 1152 and is sent as command 5.
            short lastMethod = (short)Math.Round(folderSet * 4607 / 360);
            if (lastMethod != reasonSet)
            {
                reasonSet = lastMethod;
                LoadProject(new MenuLoader(130, 5, reasonSet));
            }

            // Stored after the comparisons, so the next call sends only needles that moved.
            managerInitialized = dataInitialized;
        }

        /// <summary>
        /// Sends the rounded indicated altitude as command 4, only when it changes. A negative
        /// altitude sets activePath and sends its absolute value, so -50 goes as 50 with that flag.
        /// </summary>
        public void fastProcess()
        {
            EFIS efis1 = PathTree.EditClient.navigation.fms.CleanAction()[0];
            int indicatedAlt = (int)Math.Round(efis1.indicatedAlt(PathTree.EditClient.altitude, PathTree.EditClient.FreeComponent, PathTree.EditClient.OpenAspect()));
            if (indicatedAlt != generatorEnabled)
            {
                generatorEnabled = indicatedAlt;
                LoadProject(MenuLoader.FindSelection(indicatedAlt));
            }
        }

        /// <summary>
        /// Queues a value for a gauge address unless it equals the last value queued for that
        /// address; the cache is updated after queueing.
        /// </summary>
        public void CleanVector(int parentVersion, short propStoreLength)
        {
            if (firstOutput.ContainsKey(parentVersion))
            {
                if (firstOutput[parentVersion] == propStoreLength)
                {
                    return;
                }
            }

            LoadProject(MenuLoader.BatchBuildStub(parentVersion, propStoreLength));
            firstOutput[parentVersion] = propStoreLength;
        }

        public void setOutput(HardwareAddress address, double value)
        {
            // Scales by 939/1024, so 1024 becomes 939.
            short createPath = (short)Math.Round((value * 939 / 1024));
            CleanVector(address.port, createPath);
        }

        public void setPowerEnable(HardwareAddress address, bool power, bool backLight)
        {
            // Only backLight decides the value sent: 0xC0 when it is true, 0 otherwise.
            LoadProject(MenuLoader.AddMenu((byte)address.port, backLight));
        }

        /// <summary>
        /// Acts only after the port has opened and a mapping has arrived. It queues backlight-off
        /// for every mapped address and for every global entity that has an address.
        /// </summary>
        public void close()
        {
            if (!timerAvailable || lastKeywords == null)
            {
                return;
            }
            foreach (var addr in lastKeywords.Values.SelectMany(x => x))
            {
                if (addr != null)
                    setPowerEnable(addr, false, false);
            }
            foreach (GlobalEntityEnum entity in addressLength.Keys)
            {
                setGlobalGaugePower(new GlobalEntityId((int)entity), false, false);
            }
        }

        /// <summary>
        /// One message for the sender: device id (parentVersion), command (propStoreLength), and a
        /// 16-bit value split into keywordsMap (low byte) and dataAvailable (high byte).
        /// </summary>
        internal struct MenuLoader
        {
            public byte parentVersion;
            public byte propStoreLength;
            public byte keywordsMap;
            public byte dataAvailable;
            public bool activePath;

            public MenuLoader(byte parentVersion, byte propStoreLength, int keywordsMap)
            {
                // activePath marks a negative value or one beyond 16 bits. For a non-negative
                // value above 65535 it acts as bit 16; for example, 70000 seconds of day is sent
                // as 4464 with the flag set.
                activePath = keywordsMap < 0 || keywordsMap > 65535;

                this.parentVersion = parentVersion;
                this.propStoreLength = propStoreLength;
                keywordsMap = Math.Abs(keywordsMap);
                this.keywordsMap = (byte)(keywordsMap & 0xff);
                dataAvailable = (byte)(keywordsMap >> 8);
            }

            /// <summary>
            /// Command 5 by default. An address above 256 uses its high byte as the command, with 1
            /// mapped to 6. For example, address 300 gives device 44 with command 6, and address
            /// 677 gives device 165 with command 2.
            /// </summary>
            public static MenuLoader BatchBuildStub(int parentVersion, short propStoreLength)
            {
                byte chartName = ((byte)0x5);
                if (parentVersion > 256)
                {
                    chartName = (byte)(parentVersion >> 8);
                }
                if (chartName == 0b00000001)
                {
                    chartName = (byte)0x6;
                }
                return new MenuLoader((byte)(parentVersion & 0xff), chartName, propStoreLength);
            }
            public static MenuLoader FindSelection(int parentVersion)
            {
                return new MenuLoader((byte)InstrumentEnum.Altimeter, (byte)0x4, parentVersion);
            }

            public static MenuLoader AddMenu(byte parentVersion, bool propStoreLength)
            {
                return new MenuLoader(parentVersion, (byte)0x8, propStoreLength ? 0b11000000 : 0);
            }

            public static MenuLoader SearchConnection(InstrumentEnum parentVersion)
            {
                return new MenuLoader((byte)parentVersion, (byte)7, 0);
            }

            /// <summary>
            /// Sends value 0 for true and 1 for false, as command 5 to the altimeter.
            /// </summary>
            public static MenuLoader LoadMethod(bool parentVersion)
            {
                return new MenuLoader((byte)InstrumentEnum.Altimeter, 0x5, (short)(!parentVersion ? 1 : 0));
            }

            /// <summary>
            /// Builds the RMI distance value as three decimal digits in nibbles. Bit 14 marks the
            /// second arm, bit 13 marks a distance below 100 that is shown with one decimal, and
            /// NaN sends 0x0AAA. For example, 42.5 on arm 1 becomes 425 and is sent as 0x2425,
            /// while 123.4 is sent as 0x0123.
            /// </summary>
            public static MenuLoader CheckActivator(bool parentVersion, double propStoreLength)
            {
                short loadPane = 0;
                if (!parentVersion)
                {
                    loadPane |= 0b0100000000000000;
                }
                if (double.IsNaN(propStoreLength))
                {
                    loadPane |= 0b0000101010101010;
                }
                else
                {
                    if (propStoreLength < 100.0)
                    {
                        loadPane |= 0b0010000000000000;
                        propStoreLength *= 10;
                    }
                    int properties = (int)propStoreLength;
                    loadPane |= (short)((properties / 100) << 8);
                    properties -= (properties / 100) * 100;
                    loadPane |= (short)((properties / 10) << 4);
                    properties -= (properties / 10) * 10;
                    loadPane |= (short)(properties);
                }
                MenuLoader payload = new MenuLoader((byte)InstrumentEnum.RMI, 0xF, loadPane);
                return payload;
            }

            /// <summary>
            /// Packs the date with the day in bits 0-5, the month from bit 6 and the years since
            /// 2000 from bit 10, and the time as whole seconds of day. Each clock gets the date as
            /// command 4 and the time as command 5.
            /// </summary>
            public static MenuLoader[] InsertNode(DateTime parentVersion)
            {
                int val = parentVersion.Day;
                val |= (parentVersion.Month << 6);
                val |= ((parentVersion.Year - 2000) << 10);

                int iVal = (int)parentVersion.TimeOfDay.TotalSeconds;

                MenuLoader val1 = new MenuLoader((byte)InstrumentEnum.Clock1, 4, val);
                MenuLoader val2 = new MenuLoader((byte)InstrumentEnum.Clock1, 5, iVal);
                MenuLoader val3 = new MenuLoader((byte)InstrumentEnum.Clock2, 4, val);
                MenuLoader val4 = new MenuLoader((byte)InstrumentEnum.Clock2, 5, iVal);

                return new MenuLoader[4] { val1, val2, val3, val4 };
            }
        }

        #region global entities

        /// <summary>
        /// Enqueues under the queue's lock; every message goes through here. Once more than 1000
        /// messages are waiting, the oldest are dropped, and the event then wakes the sender
        /// thread.
        /// </summary>
        private void LoadProject(MenuLoader parentVersion)
        {
            lock (outputInitialized)
            {
                while (outputInitialized.Count > 0x3e8)
                    outputInitialized.Dequeue();
                outputInitialized.Enqueue(parentVersion);
                activeTimer.Set();
            }
        }

        public int? getAnalogInput(HardwareAddress address, int min, int max)
        {
            return null;
        }

        public int? getAnalogInput(HardwareAddress address)
        {
            return null;
        }

        public int? getGlobalInput(GlobalEntityId entity)
        {
            return null;
        }

        public void setGlobalOutput(GlobalEntityId entity, IndicatorState state)
        {
        }

        /// <summary>
        /// Requires Vspeed entries in both addressLength and nameInitialized, or the lookups throw
        /// KeyNotFoundException. The calibrated value is truncated here rather than rounded as in
        /// setGlobalGauge.
        /// </summary>
        private void SortAssembly()
        {
            short propStoreLength;
            if (lockCount)
            {
                propStoreLength = 1150;
            }
            else
            {
                propStoreLength = (short)((SimpleCalibrator)nameInitialized[GlobalEntityEnum.Vspeed]).convert(previousCaption);
            }
            CleanVector(addressLength[GlobalEntityEnum.Vspeed], propStoreLength);
        }

        /// <summary>
        /// Handles only VspeedMode: it switches the vertical speed gauge between the fixed value
        /// and the live one, and resends at once.
        /// </summary>
        public void setGlobalGate(GlobalEntityId entity, bool value)
        {
            GlobalEntityEnum enum1 = (GlobalEntityEnum)entity.GetId();
            switch (enum1)
            {
                case GlobalEntityEnum.VspeedMode:
                    lockCount = value;
                    SortAssembly();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Vspeed is stored for SortAssembly. Any other entity with an address is calibrated,
        /// rounded and passed through CleanVector.
        /// </summary>
        public void setGlobalGauge(GlobalEntityId globalEntity, double value)
        {
            GlobalEntityEnum enum1 = (GlobalEntityEnum)globalEntity.GetId();
            switch (enum1)
            {
                case GlobalEntityEnum.Vspeed:
                    previousCaption = value;
                    SortAssembly();
                    break;
                default:
                    if (addressLength.ContainsKey(enum1))
                    {
                        short propStoreLength = (short)Math.Round(((SimpleCalibrator)nameInitialized[enum1]).convert(value));
                        CleanVector(addressLength[enum1], propStoreLength);
                    }
                    break;
            }
        }

        /// <summary>
        /// Queues the backlight command for the entity's address, and for Overspeed also for every
        /// address in namesCache. Entities without an address are ignored.
        /// </summary>
        public void setGlobalGaugePower(GlobalEntityId globalEntity, bool hasPower, bool backLight)
        {
            GlobalEntityEnum enum1 = (GlobalEntityEnum)globalEntity.GetId();

            if (addressLength.ContainsKey(enum1))
            {
                LoadProject(MenuLoader.AddMenu((byte)addressLength[enum1], backLight));

                if (enum1 == GlobalEntityEnum.Overspeed)
                {
                    foreach (int entityId in namesCache)
                    {
                        LoadProject(MenuLoader.AddMenu((byte)entityId, backLight));
                    }
                }
            }
        }

        public string driver => NetworkConverter.AttachTemplate(93194);

        #endregion

        public void setGlobalOutput(GlobalEntityId entity, double value) { }
    }
}
