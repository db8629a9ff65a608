using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.IO;
using System.Collections.Generic;
using BeldaLor;
using ObdeTro;
using CyvoTor;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class AssistantAttribute : IGlobalHardwareImplementor, IHardwareImplementor, INormalHardwareImplementor
    {

        public const String filterSet = "ehid"; 

        private String uriInitialized;
        private int idPosition;
        private Thread generatorInstance;
        private Thread colorMap; 
        private TcpClient dataHandle; 
        private BinaryReader addressHandle ;
        private BinaryWriter queryInstance ;
        private static AssistantAttribute namesAvailable;
         internal bool containerSet = false;

        
        // set when device is connected.
        private bool activeValues;
        
        /// <summary>
        /// Hardware listeners are notified only on a real change of the connection state, so
        /// repeated assignments of the same value stay silent.
        /// </summary>
        public bool timerAvailable {get {return activeValues;} private set {
            if (value == activeValues) return;
            activeValues = value;
            Hal.instance.notifyHardwareChanged ();
            if (lockMap != null) lockMap ();
            }}

        internal bool idLength = false;
        
        internal static AssistantAttribute DisableActivity {
            get { return namesAvailable; }
        }

        // the connection status of a library device, if connected or not
        HardwareEntry optionsHandle;

        private TreeNode activeLine;
        
        public event CommandList lockMap; 


        public delegate void CommandList ();
        private void AddOutline() {
            // Runs until shutdown, polling once a second: it connects when there is no client and
            // drops the client when the reader thread has died, so the next pass reconnects.
            do {

                if (dataHandle == null) {

                    try {
                        Log.log("Assistant","Trying to connect to Input System",false);
                        BatchBuildXmlFile( new TcpClient (uriInitialized,idPosition));
                        Log.log("Assistant","Connected to Input System",false);
                        DiskSet.GenerateAssistant(activeLine,"Connected to Input System " + uriInitialized  + " port " + idPosition,false);
                    } catch (Exception e) {
                        DiskSet.GenerateAssistant(activeLine,"Unable to connect to Input System. Error : " + e.Message,true);
                        // A failed connect only sets the flag; the loop keeps retrying every
                        // second.
                        this.idLength = true; 
                    }
                } else {
                    if (!generatorInstance.IsAlive) {
                        // connection lost
                        dataHandle = null;
                        timerAvailable = false;
                    }
                }

                Thread.Sleep(1000);
            } while (!containerSet);
         }



         #region Readers and writers for protocol.
         /// <summary>
         /// Read and write unsigned and signed stuff in our network encoding in the protocol.
         /// </summary>
        private void BatchBuildXmlFile(TcpClient parentVersion) {
            
            this.dataHandle = parentVersion;

            // The reader thread is started before the registration packets are sent so that
            // replies to them are read as they arrive.
            generatorInstance = new Thread(HideSolution);
            generatorInstance.IsBackground = true;
            generatorInstance.Name = "Assistant Reader Thread";
            addressHandle = new BinaryReader(parentVersion.GetStream());
            queryInstance= new BinaryWriter(parentVersion.GetStream());
            generatorInstance.Start();
            
            // Registration is sent on every new connection, since the service keeps nothing from a
            // previous one.
            CloseWindow ();

            timerAvailable = true;

        }

        
        private Int16 TestPciture() {
            return IPAddress.NetworkToHostOrder(addressHandle.ReadInt16());
        }

        private UInt16 OpenOptions() {
            return (UInt16)TestPciture();
        }

        private UInt32 DisconnectReference() {
            return (UInt32) SelectAction();
        }
        private Int32 SelectAction() {
            return IPAddress.NetworkToHostOrder(addressHandle.ReadInt32());
        }
        
        /// <summary>
        /// Writes a protocol packet, as given arguments
        /// </summary>
        private void UnregisterToolbar(params Object[] parentVersion) {
            if (dataHandle==null) return;
            // Writing is skipped silently when there is no connected client; write errors are
            // logged and never reach the caller.
            if ((dataHandle != null && !dataHandle.Connected)||queryInstance == null) return;
            try {
                List<byte> message= new List<byte>();
                foreach (Object u1 in parentVersion) {
                    // Each argument is encoded by its runtime type: 16- and 32-bit integers in
                    // network byte order, strings as ASCII with a terminating zero; other types
                    // add nothing.
                    if ((u1 as UInt16?) != null) {
                        message.AddRange(BitConverter.GetBytes((UInt16)IPAddress.HostToNetworkOrder((Int16)(UInt16) u1)));
                        continue;
                    }
                    if ((u1 as Int32?) != null) {
                        message.AddRange(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int32) u1)));
                        continue;
                    }
                    if ((u1 as UInt32?) != null) {
                        message.AddRange(BitConverter.GetBytes((UInt32)IPAddress.HostToNetworkOrder((Int32)(UInt32) u1)));
                        continue;
                    }
                    if (u1 as String  != null) {
                        message.AddRange(System.Text.Encoding.ASCII.GetBytes((String) u1));
                        message.Add(0);
                    }
                }

                queryInstance.Write(message.ToArray());
                queryInstance.Flush();
            } catch (Exception e) {
                Log.log("Assistant",e);
            }

        }

        #endregion
        #region Input System protocol

        #region Protocol
        /// <summary>
        /// Input System protocol, a binary protocol over TCP.
        /// 
        /// Inside a packet, all numbers bigger than one byte are encoded in network order.
        /// 
        /// A packet starts with Protocol (16bits) and Packet Length (16 bits). All lengths in the packet are in bytes. 
        /// Packets with a protocol number that is not handled are skipped by their length.
        /// </summary>

        enum EHIDProtocolEnum
        {
           RegisterForInput = 0x101,
            DeviceChange = 0x0181, // Server sends this on device connect or disconnect.
            RegisterForConnect = 0x103,
            GetAllObjects = 0x203,
            DeviceList = 0x0281, // Reply with a list of objects from device
            QueryAirplane = 0x302,
            GetObjectValue = 0x03, // Gets the device object's value
            SetDisplayValue = 0x02,
            SetObjectValue = 0x01,
            InputEvent = 0x0081, // On change, a device will report.
            AddVirtualObject = 0x0403
        };

        internal enum EHIDIDEnum
        {
            Overhead = 0x10000000, // Overhead Panel
            AftOverhead = 0x20000000, // Aft Overhead Panel
            UpperMainMIP = 0x40000000,  // Upper Main MIP Panel
            LowerMainMIP = 0x50000000, // Lower Main MIP Panel
            FirePanel = 0x30A00000, // Fire Panel
            Nav1 = 0x30100000,
            Nav2 = 0x30500000,
            Com1 = 0x30200000,
            Com2 = 0x30600000,
            Adf1 = 0x30300000, // Adf1
            Adf2 = 0x30700000, // Adf2
            RudderTrim = 0x30900000,
            Xpdr = 0x30400000, // Transponder
            Tiller = 0x51005401,
            Controls = 0x50E00000
        };

        private void RegisterActivator(EHIDIDEnum parentVersion) { UnregisterToolbar((UInt16)EHIDProtocolEnum.RegisterForInput, (UInt16)8, (UInt32)parentVersion);  }
        /// <summary>
        /// Packet of 12 bytes: 4-byte header, 4-byte object id and 4-byte value. The last parameter
        /// is not used.
        /// </summary>
        private void DisposeDialog(UInt32 parentVersion, Int32 propStoreLength, bool keywordsMap=false) { UnregisterToolbar((UInt16)EHIDProtocolEnum.SetObjectValue, (UInt16)12, (UInt32)parentVersion, (Int32)propStoreLength);  }
        /// <summary>
        /// Length is 9 plus the text length: 4-byte header, 4-byte id, the text and its terminating
        /// zero; e.g. "12:30" gives 14.
        /// </summary>
        internal void TestNetwork(UInt32 parentVersion, String propStoreLength) { UnregisterToolbar((UInt16)EHIDProtocolEnum.SetDisplayValue, (UInt16)(9 + propStoreLength.Length), (UInt32)parentVersion, (String)propStoreLength); }
        private void ChangeBitmap(EHIDIDEnum parentVersion) { UnregisterToolbar((UInt16)EHIDProtocolEnum.AddVirtualObject, (UInt16)8, (UInt32)parentVersion); }
        private void DisconnectStub(EHIDIDEnum parentVersion) { UnregisterToolbar((UInt16)EHIDProtocolEnum.GetObjectValue, (UInt16)8, (UInt32)parentVersion); }
        /// <summary>
        /// Order matters: connect events are requested first, then each configured device is
        /// registered, then the object list is requested before per-device handlers send their own
        /// setup.
        /// </summary>
        private void CloseWindow() {  UnregisterToolbar((UInt16)EHIDProtocolEnum.RegisterForConnect, (UInt16)4); 
            foreach (EHIDIDEnum u in containerCache) {
                RegisterActivator(u);
            }
            BuildMemory();
            foreach (DiskAttribute f in colorID.Values) {
                f.SearchConnection();
            }
            

            // These objects are set to 0x0FFFFFFF at connect; 0x11081001 is sent twice.
            DisposeDialog(0x10F81001, 0x0FFFFFFF);
            DisposeDialog(0x10D81002, 0x0FFFFFFF);
            DisposeDialog(0x10281001, 0x0FFFFFFF);
            DisposeDialog(0x10181001, 0x0FFFFFFF);
            DisposeDialog(0x11081001, 0x0FFFFFFF);
            DisposeDialog(0x11081001, 0x0FFFFFFF);
            DisposeDialog(0x10381001, 0x0FFFFFFF);
            DisposeDialog(0x50A81001, 0x0FFFFFFF);
            DisposeDialog(0x50B81001, 0x0FFFFFFF);
            DisposeDialog(0x50481101, 0x0FFFFFFF);
            DisposeDialog(0x50581101, 0x0FFFFFFF);
        }
        private void BuildMemory() { UnregisterToolbar((UInt16) EHIDProtocolEnum.GetAllObjects,  (UInt16)4); }
        #endregion

        #region Console HID state control
        private void HideSolution() {
            try{
            while (true) {
                    UInt16 p1 = this.OpenOptions();
                    // The second header word is the packet length including the 4-byte header, so
                    // subtracting 4 leaves the payload size; a length below 4 wraps around as
                    // UInt16.
                    UInt16 utn = (UInt16) (this.OpenOptions() - 4);
                    if ((UInt16)EHIDProtocolEnum.InputEvent == p1) {
                        UInt32 c0id = DisconnectReference();
                        Int32 i = this.SelectAction();
                        ConnectMenu(c0id, i);

                    } else if ((UInt16)EHIDProtocolEnum.DeviceList==p1) {
                        // Register each listed device
                        for (Int32 ui = utn/4,i=0;i<ui;i++) {
                            UInt32 id = this.DisconnectReference();
                            // Only ids whose low 20 bits are zero are treated as device ids;
                            // object ids inside a device carry bits there and are skipped.
                            if ((id &  (UInt32)0xFFFFF) == 0) {
                                // A device id must also have a non-zero sub-device field in bits
                                // 20 to 27, which excludes bare panel ids such as 0x10000000.
                                if ((id &  0x0FF00000) != 0) {
                                    // The device is registered for input first and then asked for
                                    // its object value, so the reply arrives after registration is
                                    // in place.
                                    RegisterActivator((EHIDIDEnum) id );
                                    DisconnectStub((EHIDIDEnum)id);
                                }
                            }
                        }
                    }
                    else if ((UInt16)EHIDProtocolEnum.DeviceChange == p1) {
                        // A connect or disconnect changes the device set, so the full object list
                        // is requested again and each listed device is registered from that reply.
                        this.BuildMemory(); // ask again for the object list
                    }    
                    else {
                        // Not supported - discard. 
                        if (utn > 0) 
                        { byte[] temp =  this.addressHandle.ReadBytes ((int) utn); }
                    }
                }
            } catch (Exception f) {
                // Any read failure, including the stream closing, ends the reader thread; clearing
                // the client lets the connect loop open a new connection.
                Log.log("Assistant", "Console message reader thread closing", f,false);
                dataHandle = null; 
                timerAvailable = false; 
                return;
            }
        }

        private void ConnectMenu(UInt32 parentVersion, Int32 propStoreLength) {
            
            // The top 12 bits of an object id select a handler registered per device; when that
            // handler consumes the event, no further mapping is tried.
            if (colorID.ContainsKey(parentVersion & (UInt32) 0xFFF00000)) {
                if (colorID[parentVersion & (UInt32) 0xFFF00000].BatchBuildStub(parentVersion,propStoreLength)) return;
            }

            if (handlerSet.ContainsKey(parentVersion )) {
                // In this case we receive an up to 15bit number in 16bit word to scale
                GlobalEntityEnum guidFlags = handlerSet[parentVersion];
                // The analog value is at most 15 bits, so dividing by 0x7FFF gives a ratio from 0
                // to 1; e.g. 16383 gives about 0.5.
                double ratio = ((double)propStoreLength) / (double) 0x7FFF;
                 parentTimer[parentVersion] = ratio;
                Hal.instance.notifyInputAnalog(new HardwareAddress(filterSet, "Gauge", (int) parentVersion, null, null, null), null, ratio);
                return;
            }

            if (messageMap.ContainsKey(parentVersion)) {
                GlobalEntityEnum id = messageMap[parentVersion];
                // The copilot guard mirrors the left master guard inverted: a non-zero left value
                // stores 0, zero stores 1.
                if (id == GlobalEntityEnum.GuardButtonMIPMasterLeft) reasonCache[GlobalEntityEnum.GuardButtonCoPilot] = (propStoreLength != 0 ? 0 : 1);

                // Only non-negative positions are looked up in the translation table, so -1 passes
                // through unchanged; positions beyond the table are stored untranslated.
                if (lineCollection.ContainsKey(id) && propStoreLength >= 0) // allow -1 as value.
                    if (propStoreLength < lineCollection[id].Length) propStoreLength = lineCollection[id][propStoreLength];
                reasonCache[id] = propStoreLength;

                return;
            }

            switch (parentVersion) {
                // Each detent steps the value by 500 within a range of about -1000 to 42500, and
                // the setter sends the new value to the display.
                case (UInt32)0x10103001: // Main MIP Alt Inc
                    if (propStoreLength < 0)
                        if (propStoreCollection > -1000) propStoreCollection = propStoreCollection - 500;
                    if (propStoreLength > 0)
                        if (propStoreCollection < 42000) propStoreCollection = propStoreCollection + 500;
                    // After the first knob turn the stored values are reported as inputs; before
                    // that the matching global inputs return null.
                    lockCache = true;
                    break;
                case (UInt32)0x10103002: // Main MIP Vert Speed Inc
                    if (propStoreLength < 0)
                        if (versionAvailable > -1000) versionAvailable = versionAvailable - 50;
                    if (propStoreLength > 0)
                        if (versionAvailable < 14000) versionAvailable = versionAvailable + 50;
                    lockCache = true;
                    break;
                case 0x50905201:
                    // Dividing by 128 scales the raw axis value down; e.g. 16384 becomes 128.
                    currentManager = (Int32 ) (propStoreLength / 128);
                    break;

                case 0x50905103:
                    valuesAvailable = (Int32 ) (propStoreLength / 128);
                    break;
                case 0x50905104:
                    childVariable = (Int32 ) (propStoreLength / 128);
                    break;
                case 0x50905105:
                    categoryCache = (Int32 )(propStoreLength / 128);
                    break;
                case 0x50905102:
                    queryToken = (Int32 )(propStoreLength / 128);
                    break;
                case 0x50905107:
                    childVariable = (Int32 )(propStoreLength / 128);
                    break;
                case 0x50905108:
                    windowEnabled = (Int32 )(propStoreLength / 128);
                    break;
            }
        }
                
            

       
    /// <summary>
    /// Cleans up and closes connections <br/>
    /// and closes thread processing data.
    /// </summary>
    public void RegisterSelection() {

            // All outputs are switched off, starting with backlight, before the socket closes, so
            // panels do not stay lit after shutdown.
            this.DisposeDialog(0x00088100, 0, false);
        foreach (GlobalEntityEnum id in previousCancel.Keys) {
                this.DisposeDialog (previousCancel[id],0,false);
        }

            // The pause gives the queued off-commands time to leave before the connection is
            // closed.
            System.Threading.Thread.Sleep(1000);

            if (dataHandle != null) {if (dataHandle.Connected)dataHandle.Close();}
            
            timerAvailable = false;
            dataHandle = null;
            // Setting this flag ends the connect loop after its current sleep.
            containerSet = true;
           
        }
        #endregion

        #endregion


        int versionAvailable { get { return parentLine; } 
                        // The format string pads the number to five characters before it is shown
                        // on the panel display.
                        set {parentLine = value; this.TestNetwork((UInt32) 0x10183002,String.Format("{0,05}",versionAvailable));}} 
        int parentLine = 0;



        int propStoreCollection { get { return queryInitialized; }
               set { queryInitialized = value; TestNetwork((UInt32) 0x10183001, String.Format("{0,05}", propStoreCollection)); }}
        int queryInitialized;



        #region IGlobalInput Members

        public int? getGlobalInput(GlobalEntityId globalEntity) {
            GlobalEntityEnum name = (GlobalEntityEnum)globalEntity.GetId();
            // Values stored from switch events take precedence over the knob and axis fields
            // below.
            if (reasonCache.ContainsKey(name)) return reasonCache[name];
            
            switch (name) {
                case GlobalEntityEnum.ADF1KnobCourse : return (lockCache ? versionAvailable : (int?) null);
                case GlobalEntityEnum.ADF2KnobCourse: return (lockCache ? propStoreCollection : (int?) null);
                case GlobalEntityEnum.IRSR: return categoryCache;
                case GlobalEntityEnum.BaroR: return queryToken;
                case GlobalEntityEnum.IRSL: return previousVersion;
                case GlobalEntityEnum.RudderTrim: return valuesAvailable;
                case GlobalEntityEnum.CoPilotVertSpeedThumbwheel: return childVariable;
                case GlobalEntityEnum.FirstOfficerVertSpeedThumbwheel: return windowEnabled;
                case GlobalEntityEnum.BaroL: return currentManager;
                default: return null;
             }
            

        }

      
        #endregion

        #region IGlobalOutput Members

        public void setGlobalOutput(GlobalEntityId globalEntity, IndicatorState state) {
            GlobalEntityEnum name = (GlobalEntityEnum)globalEntity.GetId();
            if (previousCancel.ContainsKey(name)) {
                uint var = previousCancel[name];
                DisposeDialog(var, (state == IndicatorState.OFF ? 0x000 : 0x0FF));
            }
        }

        public int? getEncoder(HardwareAddress address) {
            return null;
        }

        public void setGlobalGate(GlobalEntityId globalEntity, bool value) {
            GlobalEntityEnum name = (GlobalEntityEnum)globalEntity.GetId();
            if (categoryInstance.ContainsKey(name)) {
                DisposeDialog(categoryInstance[name], (value ? 1 : 0));
            }

        }

        #endregion
        #region IHardwareImplementor Members
        public TreeNode identification() {
            // make unique TNode instance for our own purposes
            TreeNode node = new TreeNode("Assistant Panels");
            this.activeLine.Tag = node;
            int dummy = node.Nodes.Add(this.activeLine);
            return node;
        }



        public IEnumerable<string> buildHardwareList() { if (!this.timerAvailable) return new string[0]; return new string[] {"Assistant Panels" }; }

        public bool hardwareReady() {return true;}

        public void setIndicatorIntensities(Dictionary<IndicatorColor, int[]> indicatorIntensities) {
        }

        public void setDimMode(bool mode) {
        }
        public void setPowerEnable(HardwareAddress address, bool power, bool backLight) {
        }

        public void setLightTest(bool test) {
        }

        public void close() {

            this.RegisterSelection ();
        }

        #endregion

        #region TransmitThread
        // will store previous value to avoid spamming. 
        Int32[] nextCancel;
        
        /// <summary>
        /// Ensures same value isn't sent too often. 
        /// </summary>
        void ExtractTemplate(int parentVersion, UInt32 propStoreLength, int keywordsMap, String dataAvailable, Boolean activePath)
        {
            // A value is resent only when it differs from the last sent one for that slot, unless
            // the caller forces the update.
            if (nextCancel[parentVersion] == keywordsMap && activePath==false) return;
            nextCancel[parentVersion] = keywordsMap;
            TestNetwork(propStoreLength, String.Format(dataAvailable , keywordsMap));
        }

        Dictionary<UInt32, String> outputLength = new Dictionary<uint, string>();


        void ExtractTemplate(UInt32 parentVersion, String propStoreLength)
        {
            // Texts are sent only when they differ from the last text sent to that object id.
            if (!outputLength.ContainsKey ( parentVersion)  || outputLength[parentVersion] != propStoreLength)
                TestNetwork(parentVersion, propStoreLength);
            outputLength[parentVersion] = propStoreLength;
        }

        public void fastProcess() {
        }
        public void process() {

            PathTree simulation = PathTree.EditClient;

            LCDContent lcd = simulation.electrical.electricPanel.lcd.content;
            // The cache of sent values is built on the first call, which forces every display to
            // be written once.
            Boolean forceUpdate =  this.nextCancel == null;
            if (forceUpdate) this.nextCancel = new Int32[5] ;
            int leftDms = lcd.getNumerical(0, true);
            int rightDms = lcd.getNumerical(2, true);
            int activeResources = lcd.getNumerical(3, true);

            // Limited to 99 so the value fits the two-digit field.
            int leftMinutes= Math.Min(99,lcd.getNumerical(4, true));
            int rightMinutes = lcd.getNumerical(5, true);
            
            string[] line0 = simulation.mip.chronos[0].ListAssistant();
            string[] line1 = simulation.mip.chronos[1].ListAssistant();

            String sec0 = line0[0].Replace(NetworkConverter.AttachTemplate(12210), NetworkConverter.AttachTemplate(24807));
            if (sec0.Length > 4) sec0 = sec0.Replace(NetworkConverter.AttachTemplate(7751), "");
            ExtractTemplate(0x50483001, sec0);
            ExtractTemplate(0x50483002, line0[1].Replace(NetworkConverter.AttachTemplate(12210), NetworkConverter.AttachTemplate(24807)));

            String sec1 = line1[0].Replace(NetworkConverter.AttachTemplate(12210), NetworkConverter.AttachTemplate(24807));
            if (sec1.Length > 4) sec1 = sec1.Replace(NetworkConverter.AttachTemplate(7751), "");
            ExtractTemplate(0x50583001, sec1);
            ExtractTemplate(0x50583002, line1[1].Replace(NetworkConverter.AttachTemplate(12210), NetworkConverter.AttachTemplate(24807)));

            // The chronograph value is scaled by 360 * 3 / 60, i.e. by 18; e.g. 10 becomes 180.
            DisposeDialog(0x50481101, (Int32) (simulation.mip.chronos[0].UnregisterToolbar()[0] * 360.0 * 3.0/60.0));
            DisposeDialog(0x50581101, (Int32)(simulation.mip.chronos[1].UnregisterToolbar()[0] * 360.0 * 3.0 / 60.0));
            


            ExtractTemplate (0,0x10C83001, leftDms,NetworkConverter.AttachTemplate(46922),forceUpdate);
            ExtractTemplate(1,0x10C83004, rightDms,NetworkConverter.AttachTemplate(46935),forceUpdate);
            ExtractTemplate(2,0x10C83002, activeResources, NetworkConverter.AttachTemplate(46922), forceUpdate);
            ExtractTemplate(3,0x10C83003, leftMinutes,NetworkConverter.AttachTemplate(46922),forceUpdate);
            ExtractTemplate(4,0x10C83005, rightMinutes,NetworkConverter.AttachTemplate(46935),forceUpdate);
            #region DomeLight0
            int v = (PathTree.EditClient.electrical.backlightPower ?  PathTree.EditClient.lighting.panelBacklight.getValue() : 0);
            this.DisposeDialog(0x00088100,v);
            #endregion
            #region DomeLight1
            // Full brightness scales 0xFF by the percentage, the dim setting by half of it; e.g.
            // 50 percent dimmed gives round(255 * 0.5 * 0.5) = 64.
            int ln = (int)Math.Round(0xFF * (PathTree.EditClient.lighting.bright ? 1.0 : 0.5) * SelectionScope.activeMessage/100.0);
            this.DisposeDialog(0x00088400, ln);
            #endregion
            
           
            // Entries whose time has passed reset their input to 0; keys are collected first and
            // removed after the loop, because removing while enumerating the dictionary would
            // throw.
            lock (firstVariable) {

                List<GlobalEntityEnum> length = null;

                foreach (GlobalEntityEnum keyspanEntityEnum in firstVariable.Keys) {
                    DateTime n = DateTime.Now;
                    if (n.CompareTo(firstVariable[keyspanEntityEnum]) >= 0) {
                        if (length == null) length = new List<GlobalEntityEnum>();
                        length.Add(keyspanEntityEnum);
                        lock (reasonCache) {
                            this.reasonCache[keyspanEntityEnum] =0;
                        }
                    }
                }

                if (length != null) {
                    foreach (GlobalEntityEnum keyspanEntityEnum in length) {
                        bool utn = firstVariable.Remove(keyspanEntityEnum);
                    }
                }
            }

        
        }
        #endregion
        #region INormalHardwareImplementor Members



        public IEnumerable<HardwareEntry> getHardwareEntries() {
            yield return optionsHandle;
        }

        Dictionary<GlobalEntityEnum, int[]> lineCollection = new Dictionary<GlobalEntityEnum, int[]>(); // translate the position into the expected value

        public void setMapping(Dictionary<IOElement, HardwareAddress[]> mapping) {
        }

        public bool? getInput(HardwareAddress address) {
            throw new NotImplementedException();
        }

        Dictionary<UInt32, Double> parentTimer = new Dictionary<uint, double>();
        Dictionary<GlobalEntityEnum, int> reasonCache = new Dictionary<GlobalEntityEnum, int>();

        Dictionary<GlobalEntityEnum, uint> previousCancel;
        Dictionary<GlobalEntityEnum, uint> categoryInstance;
        Dictionary<uint, DiskAttribute> colorID;
       

        public int? getAnalogInput(HardwareAddress address, int min, int max) {
            UInt32 id = (UInt32) address.port;
            // The stored ratio is mapped onto the requested range; e.g. 0.5 with min 0 and max 200
            // gives 100.
            if (parentTimer.ContainsKey(id)) return (int) Math.Round(min + (max - min) * parentTimer[id]);
            return null;
        }

        public int? getAnalogInput(HardwareAddress address) {
            throw new NotImplementedException();
        }

        public void setOutput(HardwareAddress address, LCDContent value) {
            throw new NotImplementedException();
        }

        public void setOutput(HardwareAddress address, IndicatorState state, IndicatorColor color) {
            throw new NotImplementedException();
        }

        public void setOutput(HardwareAddress address, bool value) {
            throw new NotImplementedException();
        }

        public void setOutput(HardwareAddress address, double value) {
            DisposeDialog ((UInt32) address.port, (Int32)value);
        }

       

        #endregion


        bool lockCache = false;
       
      
        #region IGlobalHardwareImplementor Members

        Dictionary<GlobalEntityEnum, DateTime> firstVariable = new Dictionary<GlobalEntityEnum, DateTime>();
        Dictionary<uint, GlobalEntityEnum> handlerSet;
        Dictionary<uint, GlobalEntityEnum> messageMap;
        EHIDIDEnum[] containerCache;
        int? previousVersion;
        int? valuesAvailable;
        int? childVariable;
        int? windowEnabled;
        int? queryToken;
        int? categoryCache;
        int? currentManager;

        public void setGlobalGauge(GlobalEntityId entity, double value) {
        }

        public void setGlobalGaugePower(GlobalEntityId entity, bool hasPower, bool backLight) {
        }
        #endregion

        
        #region IDriver Members


        public string driver {
            get { return NetworkConverter.AttachTemplate(46593); }
        }

        #endregion

      
        #region IGlobalHardwareImplementor Members


        public void setGlobalOutput(GlobalEntityId entity, double value) {
        }

        #endregion
    }
}
