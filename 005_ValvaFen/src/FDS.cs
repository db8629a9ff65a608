/*
 * Drives USB interfaceIT boards and networked modules for the host behind IHardwareReporter. An
 * FDS instance opens the native library and binds the boards it lists. It turns switch callbacks
 * into per-session key states and HardwareAddress notifications for the reporter. Boards whose
 * type code has a panel class get an FDSSpecificDevice subclass that maps raw pins to
 * GlobalEntityEnum values, counts encoder steps until they are read, and writes LEDs, datalines
 * and 7-segment text. Network modules are found by UDP discovery in process(); each gets a
 * background TCP thread whose line protocol feeds EthernetDevice subclasses, and queued lines go
 * out one per process() call. Global reads ask USB devices first, then network devices, and return
 * the first non-null answer, while global writes go to every device; a device-change callback
 * rebuilds all USB state under the same lock that the switch callback, getInput and setOutput
 * take.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using CyvoTor;
using BeldaLor;
using System.Windows.Forms;
using System.Xml.Linq;
using ObdeTro;
using System.Net.Sockets;
using System.Net;
using System.IO;
using System.Diagnostics;
using System.Globalization;

namespace ValvaFen
{
    /// <summary>
    /// Filled by interfaceIT_GetBoardInfo through a ref argument. With sequential layout the field
    /// order is what the marshaller uses, so fields must not be reordered or inserted. Each "First"
    /// field is the library's number for the first item of that kind, and each "Count" field is how
    /// many there are. setOutput and the panel classes add a zero-based index to a First value to
    /// address one item. szBoardType holds the board type code that create(), acquire() and
    /// productMap key on.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct BoardCaps
    {

        public int dwSerial;
	    public int dwPID;
	    public int dwVID;
	    public int dwVersion;
	    public int dwSubVersion;
	    public String szBoardType;
	    public int nLEDCount;
	    public int nLEDFirst;
	    public int nDatalineCount;
	    public int nDatalineFirst;
	    public int nSwitchCount;
	    public int nSwitchFirst;
	    public int nAnalogInCount;
	    public int nAnalogInFirst;
	    public int nAnalogInBitCount;
	    public int nAnalogOutCount;
	    public int nAnalogOutFirst;
	    public int nAnalogOutBitCount;
	    public int nSegmentCount;
	    public int nSegmentFirst;
	    public int n7SegmentCount;
	    public int n7SegmentFirst;
	    public int nSegment14Count;
	    public int nSegment14First;
	    public int nServoOutCount;
	    public int nServoOutFirst;
    }

    public partial class FDS : INormalHardwareImplementor, IGlobalHardwareImplementor, IIndicatorFinder, IRemoteHardwareDriver
    {

        /// <summary>
        /// Driver name used as the HardwareAddress family, as the family and prefix of each
        /// HardwareEntry, and as the value of the driver property. Addresses built here carry it,
        /// so the host can route them back to this driver.
        /// </summary>
        public static string family = "FDS";

        /// <summary>
        /// Fills version with the library's version text; size goes in as the buffer capacity, 1024
        /// in init(). init() uses the text only for the tree-node label, and an exception from this
        /// first call is how a DLL that cannot be loaded shows up.
        /// </summary>
        [DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "interfaceIT_GetAPIVersion")]
        static extern int interfaceIT_GetAPIVersion([Out] StringBuilder version, ref int size);
        /// <summary>
        /// Opens the attached controllers so that a device list can be read. acquire() treats a -19
        /// result as no controller opened, and changeCallback() calls this again after closing the
        /// controllers.
        /// </summary>
        [DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "interfaceIT_OpenControllers")]

        static extern int interfaceIT_OpenControllers();

        [DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "interfaceIT_CloseControllers")]

        static extern int interfaceIT_CloseControllers();

        /// <summary>
        /// Used by acquire() in two calls. With a null buffer it writes the needed size into size.
        /// With a buffer of that size it fills in NUL-terminated ASCII serials, ended by one extra
        /// NUL.
        /// </summary>
        [DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "interfaceIT_GetDeviceList")]

        static extern int interfaceIT_GetDeviceList(byte[] buffer, ref int size, string type);


        /// <summary>
        /// Opens a session for one serial and writes its handle into phSession. That int is the key
        /// for sessions, sessionToSerial, capabilities, keyStates and specificDevices, and every
        /// later per-board call takes it.
        /// </summary>
        [DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "interfaceIT_Bind")]

        static extern int interfaceIT_Bind(string pController, ref int phSession);


        [DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "interfaceIT_UnBind")]

        static extern int interfaceIT_UnBind(int phSession);


        [DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "interfaceIT_GetBoardInfo")]

        static extern int interfaceIT_GetBoardInfo(int Session, ref BoardCaps caps);

    
        [DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "interfaceIT_LED_Enable")]

        static extern int interfaceIT_LED_Enable(int hSessiono, bool bEnable);

        [DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "interfaceIT_LED_Set")]

        static extern int interfaceIT_LED_Set(int hSession,

            [In] int nLED,

            [In]bool bOn);


        [DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "interfaceIT_Switch_Get_State")]

        static extern int interfaceIT_Switch_Get_State(int hSession,

            [In] int nSwitch,

            [In, Out] ref int pnState);


        /// <summary>
        /// Registers pProc for switch changes on one session. acquire() passes the inputCallbackRef
        /// field so that the delegate object stays referenced for as long as native code holds the
        /// function pointer made from it.
        /// </summary>
        [DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "interfaceIT_Switch_Enable_Callback")]

        static extern int interfaceIT_Switch_Enable_Callback(int hSession,

            [In]bool bEnable,

            [In] inputCallbackDelegate pProc);


        /// <summary>
        /// Registers a single callback for device attach and detach. init() passes the
        /// changeCallbackRef field, and each call of that callback makes changeCallback() rebuild
        /// all USB state.
        /// </summary>
        [DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "interfaceIT_Enable_DeviceChange_Notification_Callback")]

        static extern int interfaceIT_Enable_DeviceChange_Notification_Callback([In]bool bEnable, [In] changeCallbackDelegate pProc);


        [DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "interfaceIT_Dataline_Enable")]

        static extern int interfaceIT_Dataline_Enable(int hSession,

            [In] bool bEnable);

        [DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "interfaceIT_Dataline_Set")]

        static extern int interfaceIT_Dataline_Set(int hSession,

            [In] int nDataline,

            [In] bool bOn);


        /// <summary>
        /// Writes pszData to consecutive digit positions starting at nStart. The panel classes
        /// compute nStart from n7SegmentFirst or use fixed positions, and they blank a field by
        /// writing spaces over it.
        /// </summary>
        [DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "interfaceIT_7Segment_Display")]

        static extern int interfaceIT_7Segment_Display(int hSession,

            [In]String pszData,

            [In]int nStart);


        [DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "interfaceIT_7Segment_Enable")]
        static extern int interfaceIT_7Segment_Enable(int hSession,
            [In]bool bEnable);

        /// <summary>
        /// acquire() calls this with option value 2, but only on boards that are not in
        /// inhibit64Option and that report at most 64 switches.
        /// </summary>
        [DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "interfaceIT_SetBoardOptions")]

        static extern int interfaceIT_SetBoardOptions(int hSession, [In] int dwOptions);


        /// <summary>
        /// Static, and set from the config's mcpSupport attribute by updateConfig(). Unless it is
        /// true, create() returns no panel object for the MCP, EFIS and JetMax MCP board types, so
        /// those boards only report raw switches.
        /// </summary>
        private static bool mcpSupport;
        /// <summary>
        /// Tree node returned by identification(). init() gives it either a library version line or
        /// a red failure line.
        /// </summary>
        private TreeNode idNode;
        /// <summary>
        /// Time after which handleEthernet() sends the next discovery datagram. MinValue makes the
        /// first call send at once, and each send moves it 5 s ahead.
        /// </summary>
        private DateTime networkPing = DateTime.MinValue;
        /// <summary>
        /// Delegates kept in fields so the objects handed to native code stay referenced for the
        /// life of this driver. The constructor creates both before init() and acquire() register
        /// them.
        /// </summary>
        private inputCallbackDelegate inputCallbackRef;
        private changeCallbackDelegate changeCallbackRef;
        /// <summary>
        /// Constructor flag. When it is false, no UDP socket is created and process() skips
        /// handleEthernet(), so networkListener stays null.
        /// </summary>
        private bool supportEthernet;
        /// <summary>
        /// Unbound UDP socket with broadcast enabled. The first Send gives it a local port, and
        /// handleEthernet() reads the replies to the discovery datagram from that port.
        /// </summary>
        private UdpClient networkListener;

        /// <summary>
        /// Serial to session handle for each board that acquire() kept. getInput and setOutput
        /// start their lookup here, and a serial missing from this map makes them return without
        /// touching hardware.
        /// </summary>
        private Dictionary<String, int> sessions = new Dictionary<string, int>();
        /// <summary>
        /// Reverse map used by inputCallback() to build the HardwareAddress for a switch event. A
        /// session without an entry produces no host notification.
        /// </summary>
        private Dictionary<int, String> sessionToSerial = new Dictionary<int, string>();
        /// <summary>
        /// Every serial parsed from the device list, including boards that were skipped or failed
        /// to bind. It is cleared on each device change.
        /// </summary>
        private List<String> serials = new List<string>();

        /// <summary>
        /// One entry per kept board. getHardwareEntries() returns it and getAllIndicator() expands
        /// it into addresses. Each entry has nSwitchCount inputs and nLEDCount + nDatalineCount
        /// outputs.
        /// </summary>
        private List<HardwareEntry> hardwareEntries = new List<HardwareEntry>();
        /// <summary>
        /// Maps a board type code to a display name for HardwareEntry and the hardware list; a code
        /// not in the map is shown as the raw code. Membership here has no effect on which codes
        /// create() gives panel logic.
        /// </summary>
        private Dictionary<string, string> productMap = new Dictionary<string, string>();
        /// <summary>
        /// Board type codes that never receive the option-2 call in acquire(), whatever their
        /// switch count.
        /// </summary>
        private List<string> inhibit64Option = new List<string>();

        /// <summary>
        /// Maps session to switch number (1-based, as the library delivers it) to the last
        /// direction. inputCallback() writes it and getInput() reads it.
        /// </summary>
        private Dictionary<int, Dictionary<int, int>> keyStates = new Dictionary<int, Dictionary<int, int>>();
        /// <summary>
        /// BoardCaps per session. setOutput() reads it to split a port number between LEDs and
        /// datalines.
        /// </summary>
        private Dictionary<int, BoardCaps> capabilities = new Dictionary<int, BoardCaps>();
        


        /// <summary>
        /// Set when the library cannot be loaded or its first calls fail. acquire() then returns at
        /// once, so no USB board is bound.
        /// </summary>
        private bool failed;
        private IHardwareReporter reporter;
        /// <summary>
        /// Last driver constructed. The Ethernet handler threads use it to reach the reporter when
        /// sub-boards appear or a connection drops.
        /// </summary>
        public static FDS instance;
        /// <summary>
        /// Panel-logic object per session, present only for board types that create() handles.
        /// Global reads and writes, process() and close() iterate it.
        /// </summary>
        private Dictionary<int, FDSSpecificDevice> specificDevices = new Dictionary<int, FDSSpecificDevice>();
        /// <summary>
        /// Display lines of the form "FDS &lt;type&gt; #&lt;serial&gt;" for kept boards;
        /// buildHardwareList() yields these before the network device names.
        /// </summary>
        private List<string> usbHardwareList = new List<string>();
        

        /// <summary>
        /// Order matters here. updateConfig() must fill the static config, the discovery address
        /// and mcpSupport before acquire() calls create(). supportEthernet must be stored before
        /// init() reads it. The delegates must exist before init() and acquire() register them.
        /// instance is set first, so Ethernet threads can reach this object.
        /// </summary>
        public FDS(IHardwareReporter reporter, XElement config, bool supportEthernet)
        {
            instance = this;
            updateConfig(config);
            this.supportEthernet = supportEthernet;

            this.reporter = reporter;
            // Codes added here only change the names shown to the user.
            productMap["32E1"] = "SYS 1";
         
            productMap["32E2"] = "SYS 2";
            productMap["32E0"] = "SYS 3";
            productMap["32E3"] = "SYS 4";
            productMap["3401"] = "JetMax Radio";
            productMap["3402"] = "XPDR";
            productMap["3305"] = "XPDR";
            productMap["3306"] = "ELEC";
            productMap["3311"] = "737-MX MCP";
            productMap["3318"] = "MCOM";
            productMap["3324"] = "OE1";
            productMap["330F"] = "JetMaxMCP";
            productMap["330A"] = "MCP";
            productMap["330B"] = "EFIS Capt";
            productMap["330C"] = "EFIS F/O";
            productMap["3404"] = "JetMax 737 MCP";

            productMap["4101"] = "HIO_32_64";
            productMap["4102"] = "HIO_64_128";
            productMap["4103"] = "HIO_128_256";
            productMap["4105"] = "HI_128";
            productMap["4107"] = "SYS R1X";
            productMap["4109"] = "HIO_RELAY_8";
            productMap["4C5A"] = "Radio";

            // These types skip the option-2 call even when they report 64 switches or fewer.
            inhibit64Option.Add("4103");
            inhibit64Option.Add("4105");
            inhibit64Option.Add("330F");
            inputCallbackRef = new inputCallbackDelegate(inputCallback);
            changeCallbackRef = new changeCallbackDelegate(changeCallback);
            // init() must come before acquire(): it sets failed, which acquire() checks, and it
            // registers the device-change callback.
            init();
            acquire();
        }


        /// <summary>
        /// Collects every device that implements IRadio, network devices first and then USB panel
        /// objects. Each call builds a new list, so callers can filter it freely. When the
        /// constructor calls updateConfig(), specificDevices is still empty, so only network radios
        /// found earlier are configured at that point.
        /// </summary>
        public List<IRadio> getRadios()
        {
            List<IRadio> ret = new List<IRadio>();
            ret.AddRange(EthernetModule.allDevices().Where(d=>d is IRadio).Cast<IRadio>());
            ret.AddRange(specificDevices.Values.Where(d=>d is IRadio).Cast<IRadio>());
            return ret;
        }

        /// <summary>
        /// Probes the library, registers the device-change callback and builds the identification
        /// node. An exception, such as the DLL failing to load, or a nonzero result marks the
        /// driver failed and adds a red node. The UDP socket is created before that check, so
        /// network modules keep working without the library.
        /// </summary>
        private void init()
        {
            int size = 1024;
            StringBuilder o = new StringBuilder(size);
            int ret;
            try
            {
                ret = interfaceIT_GetAPIVersion(o, ref size);

                // This overwrites ret, so the check below tests the registration result. A nonzero
                // value here counts as failure even when the version call succeeded.
                ret = interfaceIT_Enable_DeviceChange_Notification_Callback(true, changeCallbackRef);
                
               
            }
            catch (Exception e)
            {
                Log.log("FDS Driver", e);
                // Forces the failure branch below, so the node shows the install message.
                ret = 1;
                failed = true;
            }
            idNode = new TreeNode("FDS support");

            // The Ethernet modules need no interfaceIT library: process() reads this listener either way.
            if (supportEthernet)
            {
                networkListener = new UdpClient();
                networkListener.EnableBroadcast = true;
            }

            if (ret != 0)
            {
                Log.log(idNode, "FDS driver", "Error initializing FDS driver", true);


                TreeNode failedInit = new TreeNode("Failed to initialize driver, please install FDS interfaceIT software");
                failedInit.BackColor = System.Drawing.Color.Red;
                idNode.Nodes.Add(failedInit);
                idNode.ExpandAll();
                failed = true;
                return;

            }

            // Reached only on success; o holds the text that GetAPIVersion wrote.
            idNode.Nodes.Add("InterfaceIT Library " + o.ToString());

        }


        /// <summary>
        /// Called from process(). It drains every pending datagram and passes each sender address
        /// and ASCII payload to EthernetModule.discover(). It sends the discovery request again at
        /// most every 5 s, then lets each module send one queued line. Receive errors are dropped
        /// per datagram, so one bad packet does not end the loop.
        /// </summary>
        private void handleEthernet()
        {
            while (networkListener.Available > 0)
            {
                try
                {
                    // Receive overwrites remote with the sender's endpoint; Any with port 0 is
                    // only the starting value.
                    IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                    byte[] data = networkListener.Receive(ref remote);
                    String content = Encoding.ASCII.GetString(data);
                    // discover() ignores addresses it already knows, so repeated replies create no
                    // extra modules. The first two lines of the payload become the module's name
                    // and mac.
                    EthernetModule.discover(remote.Address, content);
                }
                catch
                {
                }
            }
           

            // The first call sends at once. After that, a send happens on the first call later
            // than 5 s past the previous send, so the real interval also depends on how often
            // process() runs.
            if (networkPing == DateTime.MinValue || DateTime.Now.CompareTo(networkPing) > 0)
            {
                networkPing = DateTime.Now.AddSeconds(5);
                try
                {
                    // The target is the broadcast address unless the config names another, always
                    // on UDP port 30303, and the payload is the ASCII text "Discovery".
                    IPEndPoint remote = new IPEndPoint(discoveryAddress, 30303);
                    byte[] send = Encoding.ASCII.GetBytes("Discovery");
                    networkListener.Send(send, send.Length, remote);
                }
                catch (Exception)
                {
                }
            }
            // Each module sends at most one queued line per call, so a burst of writes drains over
            // several process() calls.
            EthernetModule.processAll();
        }

        /// <summary>
        /// Enumerates and binds USB boards and fills every per-session map. It runs from the
        /// constructor and from changeCallback(). changeCallback() has already cleared the maps and
        /// holds the lock, which acquire() takes again; Monitor allows that on the same thread. It
        /// returns early with the maps empty if init failed, no controller opens, or either
        /// device-list call fails.
        /// </summary>
        private void acquire()
        {
            if (failed)
            {
                return;
            }
            int SIZE = 1024;
            int ret = interfaceIT_OpenControllers();
            if (ret == -19)
            {
                Log.log("FDS driver", "Could not open any controllers", true);
                return;
            }
            // The first call, with a null buffer, only writes the needed size into SIZE.
            ret = interfaceIT_GetDeviceList(null, ref SIZE, null);
            if (ret != 0)
            {
                return;

            }
            // The second call fills a buffer of exactly the reported size.
            byte[] buffer = new byte[SIZE];
            ret = interfaceIT_GetDeviceList(buffer, ref SIZE, null);
            if (ret != 0)
            {
                return;

            }
            lock (this)
            {
                // Splits the list into serials. i runs to the next 0, the bytes since start form
                // one serial, and a second 0 right after it ends the list. For the bytes
                // "A1\0B2\0\0", the first pass yields "A1" with i on its NUL; ++i lands on 'B', so
                // start moves there. The second pass yields "B2", and the NUL after it stops the
                // loop.
                int i = 0;
                int start = 0;
                while (i < buffer.Length)
                {
                    while (i < buffer.Length && buffer[i] != 0)
                    {
                        i++;
                    }
                    String serial = Encoding.ASCII.GetString(buffer, start, i - start);
                    serials.Add(serial);
                    if (buffer[++i] == 0)
                    {
                        break;
                    }
                    start = i;
                }
                Log.log("FDS driver", "Got " + serials.Count + " devices.", false);
                foreach (String serial in serials)
                {
                    int session = 0;
                    ret = interfaceIT_Bind(serial, ref session);
                    // A board that fails to bind is logged and left out of every map, so it never
                    // shows in the hardware list.
                    if (ret != 0)
                    {
                        Log.log("FDS driver", "Cannot bind board " + serial + " error code " + ret, true);
                        continue;
                    }
                    BoardCaps cap = new BoardCaps();
                    // Only a successful board-info read continues; otherwise nothing is recorded
                    // for this session.
                    ret = interfaceIT_GetBoardInfo(session, ref cap);
                    if (ret == 0)
                    {
                        // These two board type codes are unbound and skipped, so they get no
                        // session entry, callback or hardware entry.
                        if (cap.szBoardType == "331A" || cap.szBoardType == "3302")
                        {
                            interfaceIT_UnBind(session);
                            continue;
                        }
                        // The maps are filled before the switch callback is enabled below, so an
                        // event that arrives right after registration already finds its serial.
                        sessions[serial] = session;
                        sessionToSerial[session] = serial;
                        // activate IQS
                        if (!inhibit64Option.Contains(cap.szBoardType) && cap.nSwitchCount <= 64)
                        {
                            interfaceIT_SetBoardOptions(session, 2);
                        }

                        // create() returns null for types without panel logic. Such boards still
                        // report raw switches and still take LED and dataline output through
                        // setOutput().
                        FDSSpecificDevice specificDevice = FDSSpecificDevice.create(cap, serial, session);
                        if (specificDevice != null)
                        {
                            specificDevices[session] = specificDevice;
                        }
                        // Each subsystem is enabled only when the board reports at least one item
                        // of that kind.
                        if (cap.nLEDCount > 0)
                        {
                            ret = interfaceIT_LED_Enable(session, true);
                        }
                        if (cap.nDatalineCount > 0)
                        {
                            interfaceIT_Dataline_Enable(session, true);
                        }
                        if (cap.nSwitchCount > 0)
                        {
                            // All boards share one callback; inputCallback() tells them apart by
                            // the session argument.
                            interfaceIT_Switch_Enable_Callback(session, true, inputCallbackRef);
                        }
                        String type = cap.szBoardType;
                        if (productMap.ContainsKey(type))
                        {
                            type = productMap[type];
                        }
                        // Stored for setOutput(). The board counts as having nLEDCount +
                        // nDatalineCount outputs, with the LEDs numbered first.
                        capabilities[session] = cap;
                        hardwareEntries.Add(new HardwareEntry(family + " " + type, family, serial, cap.nSwitchCount, cap.nLEDCount + cap.nDatalineCount, false, false, false));
                        usbHardwareList.Add(family + " " + type + " #" + serial);

                    }

                }
            }
        }

        /// <summary>
        /// The attribute fixes the calling convention native code uses to call these delegates;
        /// both handlers always return true.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate bool changeCallbackDelegate(int action);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate bool inputCallbackDelegate(int session, int switchNumber, int direction);

        /// <summary>
        /// The library calls this on device attach or detach, whatever nAction is. Under the lock
        /// it unbinds every session and clears the USB maps. It then closes and reopens the
        /// controllers, calls acquire() to rebuild everything, and notifies the reporter. Sessions
        /// and panel objects are created fresh, so anything cached against an old session handle no
        /// longer matches.
        /// </summary>
        public bool changeCallback(int nAction)
        {
            lock(this) {
                if (sessions.Count > 0)
                {
                    foreach (int sess in sessions.Values)
                    {
                        interfaceIT_UnBind(sess);
                    }
                }
                hardwareEntries.Clear();
                usbHardwareList.Clear();
                sessions.Clear();
                sessionToSerial.Clear();
                serials.Clear();
                keyStates.Clear();
                specificDevices.Clear();

                // Closing and reopening makes the library scan again; acquire() also calls
                // OpenControllers itself.
                interfaceIT_CloseControllers();
                interfaceIT_OpenControllers();


                acquire();
                reporter.notifyHardwareChanged();
            }
            return true;
        }
        /// <summary>
        /// The library calls this for each switch change on any bound board, and direction is
        /// stored as given. The host sees the switch at zero-based port switchNumber - 1, so switch
        /// 5 becomes port 4. The session's panel object, if there is one, gets the raw 1-based
        /// number. Both are notified while the lock is held.
        /// </summary>
        public bool inputCallback(int session, int switchNumber, int direction)
        {
            lock (this)
            {
                // A session gets its state map on its first event, so getInput() returns null for
                // switches that have not changed since the last rebuild.
                if (!keyStates.ContainsKey(session))
                {
                    keyStates[session] = new Dictionary<int, int>();
                }
                keyStates[session][switchNumber] = direction;
                if (sessionToSerial.ContainsKey(session))
                {
                    String serial = sessionToSerial[session];
                    reporter.notifyInput(new HardwareAddress(family, serial, switchNumber - 1), direction);
                }
                if (specificDevices.ContainsKey(session))
                {
                    specificDevices[session].inputCallback(switchNumber, direction);
                }
            }
            return true;
        }



        /// <summary>
        /// Returns the live list, not a copy; changeCallback() clears and refills this same object.
        /// </summary>
        public IEnumerable<HardwareEntry> getHardwareEntries()
        {
            return hardwareEntries;
        }

        /// <summary>
        /// This driver keeps no mapping; each call resolves its address from the serial and port.
        /// </summary>
        public void setMapping(Dictionary<IOElement, HardwareAddress[]> mapping)
        {
        }

        /// <summary>
        /// Reverses the numbering in inputCallback(): port 4 looks up switch 5. The result is null
        /// when the serial is not bound or that switch has not reported a change since the board
        /// was acquired. Otherwise any nonzero direction counts as on.
        /// </summary>
        public bool? getInput(HardwareAddress address)
        {
            lock (this)
            {
                int port = address.port + 1;
                if (!sessions.ContainsKey(address.serial))
                {
                    return null;
                }
                int session = sessions[address.serial];
                if (!keyStates.ContainsKey(session))
                {
                    return null;
                }
                if (!keyStates[session].ContainsKey(port))
                {
                    return null;
                }
                int state = keyStates[session][port];
                return state != 0;
            }

        }

        /// <summary>
        /// No analog or encoder values are exposed through addresses; encoders reach the host only
        /// through getGlobalInput().
        /// </summary>
        public int? getAnalogInput(HardwareAddress address, int min, int max)
        {
            return null;
        }

        public int? getAnalogInput(HardwareAddress address)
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
#pragma warning disable 1591 //nocomment
        /// <summary>
        /// Any state other than the enum's zero value turns the output on; the color is ignored.
        /// </summary>
        public void setOutput(HardwareAddress address, IndicatorState state, IndicatorColor color)
        {
            setOutput(address, state != 0);
        }
#pragma warning restore 1591
        /// <summary>
        /// Each board has one zero-based port numbering: ports below nLEDCount are LEDs and the
        /// rest are datalines. With nLEDCount 8, nLEDFirst 1 and nDatalineFirst 1, port 3 sets LED
        /// 4 and port 10 sets dataline 3 (10 - 8 + 1). Unknown serials are ignored. The lock keeps
        /// the maps stable while a rebuild may be running.
        /// </summary>
        public void setOutput(HardwareAddress address, bool value)
        {
            lock (this)
            {
                if (!sessions.ContainsKey(address.serial))
                {
                    return;
                }
                int sess = sessions[address.serial];
                int port = address.port;

                BoardCaps caps = capabilities[sess];
                // see interfaceIT SDK
                if (port >= caps.nLEDCount)
                {
                    port -= caps.nLEDCount;
                    
                    interfaceIT_Dataline_Set(sessions[address.serial],port+caps.nDatalineFirst, value);
                    return;
                }
                
                interfaceIT_LED_Set(sessions[address.serial], port+caps.nLEDFirst, value);
                

            }
        }

        /// <summary>
        /// Any nonzero value, including negatives and fractions, turns the output on.
        /// </summary>
        public void setOutput(HardwareAddress address, double value)
        {
            setOutput(address, value != 0);
        }


        public TreeNode identification()
        {
            return idNode;
        }

        /// <summary>
        /// Yields lazily, USB lines first and then network device names, so the result reflects
        /// both lists at the time it is enumerated.
        /// </summary>
        public IEnumerable<String> buildHardwareList()
        {
            foreach(String d in usbHardwareList) {
                yield return d;
            }
            foreach (EthernetDevice d in EthernetModule.allDevices())
            {
                yield return  d.name;
            }
        }

        /// <summary>
        /// Reports ready in every case, including after init has failed.
        /// </summary>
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

        #region IHardwareImplementor Members


        public void setPowerEnable(HardwareAddress address, bool power, bool backLight)
        {
        }

        #endregion

        #region IHardwareImplementor Members


        public void setLightTest(bool test)
        {
        }

        #endregion

        #region IHardwareImplementor Members

        /// <summary>
        /// Shutdown runs in this order. Panel objects blank or disable their displays, and network
        /// devices queue blanking lines. closeAll() writes every queued line out. Each USB session
        /// then has its LEDs disabled and is unbound, and the controllers close last. Any exception
        /// silently stops the remaining steps.
        /// </summary>
        public void close()
        {
            try
            {
                foreach (FDSSpecificDevice d in specificDevices.Values)
                {
                    d.close();
                }
                foreach(EthernetDevice d in EthernetModule.allDevices()) {
                    d.close();
                }
                // This must follow the device close() calls, which only queue text; closeAll() is
                // what writes the queues to the sockets.
                EthernetModule.closeAll();

                foreach (int sess in sessions.Values)
                {
                    interfaceIT_LED_Enable(sess, false);
                    interfaceIT_UnBind(sess);
                }

                interfaceIT_CloseControllers();
            }
            catch
            {

            }

        }

        #endregion

        #region IHardwareImplementor Members

        public void fastProcess()
        {

        }

        /// <summary>
        /// Does all the periodic work: network discovery and sending come first, then each USB
        /// panel object's process(). Unlike the switch callback, it runs without the driver lock.
        /// </summary>
        public void process()
        {
            if (supportEthernet)
            {
                handleEthernet();
            }
            foreach (FDSSpecificDevice d in specificDevices.Values)
            {
                d.process();
            }
        }


        #endregion

        #region IIndicatorFinder Members

        /// <summary>
        /// Yields one address per output of each USB hardware entry, ports 0 to outputs - 1,
        /// matching setOutput()'s LED-then-dataline numbering. Network devices add none.
        /// </summary>
        public IEnumerable<HardwareAddress> getAllIndicator()
        {
            foreach (HardwareEntry entry in getHardwareEntries())
            {
                for (int c = 0; c < entry.outputs; c++)
                {
                    yield return new HardwareAddress(family, entry.serialID, c);
                }
            }
        }

        #endregion

        #region IGlobalHardwareImplementation Members

        /// <summary>
        /// USB panel objects are asked first, in dictionary order, then network devices, and the
        /// first non-null answer wins. Reading an encoder entity resets that device's count, so the
        /// answering device consumes the value.
        /// </summary>
        public int? getGlobalInput(GlobalEntityId globalEntity)
        {
            GlobalEntityEnum entity = (GlobalEntityEnum)globalEntity.GetId();
            foreach (FDSSpecificDevice d in specificDevices.Values)
            {
                int? ret = d.getGlobalInput(entity);
                if (ret != null)
                {
                    // When reverse11 is set in the config (rotaryReverse[10]), a CAPT_MINIMUMS
                    // answer from a USB device is inverted: 1 becomes 0 and any other value
                    // becomes 1. Network answers are returned unchanged.
                    if (entity == GlobalEntityEnum.CAPT_MINIMUMS && rotaryReverse[10])
                    {
                        ret = ret != 1 ? 1 : 0;
                    }
                    return ret;
                }
            }
            foreach (EthernetDevice d in EthernetModule.allDevices())
            {
                int? ret = d.getGlobalInput(entity);
                if (ret != null)
                {
                    return ret;
                }
            }
            return null;
        }

        /// <summary>
        /// Sent to every USB and network device as 0 or 1; each device ignores entities it does not
        /// map.
        /// </summary>
        public void setGlobalOutput(GlobalEntityId globalEntity, IndicatorState state)
        {
            GlobalEntityEnum entity = (GlobalEntityEnum)globalEntity.GetId();
            foreach (FDSSpecificDevice d in specificDevices.Values)
            {
                d.setGlobalOutput(entity, (state == 0) ? 0 : 1);
            }
            foreach (EthernetDevice d in EthernetModule.allDevices())
            {
                d.setGlobalOutput(entity, (state == 0) ? 0 : 1);
            }
        }

        /// <summary>
        /// The same broadcast as the indicator overload, with true sent as 1 and false as 0.
        /// </summary>
        public void setGlobalGate(GlobalEntityId globalEntity, bool value)
        {
            GlobalEntityEnum entity = (GlobalEntityEnum)globalEntity.GetId();
            foreach (FDSSpecificDevice d in specificDevices.Values)
            {
                d.setGlobalOutput(entity, value ? 1 : 0);
            }
            foreach (EthernetDevice d in EthernetModule.allDevices())
            {
                d.setGlobalOutput(entity, value ? 1 : 0);
            }
        }

        public void setGlobalGauge(GlobalEntityId entity, double value)
        {
        }

        public void setGlobalGaugePower(GlobalEntityId entity, bool hasPower, bool backLight)
        {
        }

        #endregion

        #region IRemoteHardwareDriver Members
        /// <summary>
        /// Returns family, so remote hardware is matched to this driver under the same name.
        /// </summary>
        public string driver
        {
            get
            {
                return family;
            }
        }

        #endregion

        #region IGlobalHardwareImplementation Members

        /// <summary>
        /// The int cast truncates toward zero, so 3.9 arrives as 3 and -1.5 as -1. The devices use
        /// -1 as the value that blanks a display field.
        /// </summary>
        public void setGlobalOutput(GlobalEntityId globalEntity, double value)
        {
            GlobalEntityEnum entity = (GlobalEntityEnum)globalEntity.GetId();
            foreach (FDSSpecificDevice d in specificDevices.Values)
            {
                d.setGlobalOutput(entity, (int)value);
            }
            foreach (EthernetDevice d in EthernetModule.allDevices())
            {
                d.setGlobalOutput(entity, (int)value);
            }
        }

        #endregion

        /// <summary>
        /// Eleven per-knob direction flags read from the reverse1 to reverse11 attributes of the
        /// encoders element, with reverse1 at index 0. Indices 0 to 9 are the slots named in
        /// encoderIndices. JetMaxMCP's knob-held branches also read indices 8 and 9, and index 10
        /// inverts CAPT_MINIMUMS. The array is static, so every instance shares it.
        /// </summary>
        private static bool[] rotaryReverse = new bool[11];
        /// <summary>
        /// The last element passed to updateConfig(). getConfig() searches its children, so each
        /// device reads whatever config was current when it was built.
        /// </summary>
        private static XElement configElement;
        /// <summary>Where the discovery request goes: the broadcast address, or the config's "discovery" attribute.</summary>
        private static IPAddress discoveryAddress = IPAddress.Broadcast;
        /// <summary>
        /// Returns the first child, of any element name, whose id attribute equals the given
        /// serial, or null if there is none; device constructors reach it through readConfig().
        /// </summary>
        internal static XElement getConfig(String id) {
            return configElement.Elements().Where(x => x.Attribute("id") != null && x.Attribute("id").Value == id).FirstOrDefault();
        }

        /// <summary>
        /// Applies a config element: discovery target, mcpSupport, per-knob reversal and per-radio
        /// settings. A discovery attribute that is not an IP address makes IPAddress.Parse throw.
        /// Reversal flags are rewritten only when an encoders element exists, so otherwise the
        /// earlier flags stay. A device element whose id equals a radio's serial sets its radio id
        /// (Generic type) or captain flag (RMP type); without one, that value becomes null.
        /// </summary>
        public void updateConfig(XElement element)
        {
            configElement = element;
            var discoveryXml = element.Attribute("discovery");
            discoveryAddress = discoveryXml != null ? IPAddress.Parse(discoveryXml.Value) : IPAddress.Broadcast;
            var mcpXml = element.Attribute("mcpSupport");
            // Only the exact lowercase string "true" enables it.
            mcpSupport = mcpXml != null && mcpXml.Value == "true";
            var encoderConfigXml = element.Element("encoders");
            if (encoderConfigXml != null) {
                for (int i = 0; i < rotaryReverse.Length; i++) {
                    String desc = "reverse" + (i + 1);
                    // Compared in lowercase, unlike mcpSupport, so "True" and "TRUE" also count.
                    rotaryReverse[i] = encoderConfigXml.Attribute(desc) != null && encoderConfigXml.Attribute(desc).Value.ToLower() == "true";
                }
            }

            foreach (IRadio radio in getRadios())
            {
                var config = element.Elements("device").Where(e => e.Attribute("id").Value == radio.serial).FirstOrDefault();
                if (radio.radioType == RadioTypeEnum.Generic)
                {
                    radio.radio = config != null && config.Element("radio") != null ? (RadioIDEnum)Enum.Parse(typeof(RadioIDEnum), config.Element("radio").Value) : (RadioIDEnum?)null;
                }
                else if (radio.radioType == RadioTypeEnum.RMP)
                {
                    radio.mcomCaptain = config != null && config.Element("captain") != null ? bool.Parse(config.Element("captain").Value) : (bool?)null;
                }
            }
        }

        /// <summary>
        /// Turns an integer frequency into display text by radio kind; -1 means blank and returns
        /// an empty string that callers pad. GLA, GLB, FMA, FMB and GPS1 split at two decimals
        /// (11830 → "118.30"), and GPS2 and GPS3 at one (1234 → "123.4"). ADF shows four digits
        /// (345 → "0345"), and VOR splits at three decimals (108500 → "108.500"). Other ids return
        /// null.
        /// </summary>
        private static String formatRadio(RadioIDEnum radioType, int value) {
            if (value == -1) {
                return "";
            }
            switch (radioType)
            {
                case RadioIDEnum.GLA:
                case RadioIDEnum.GLB:
                case RadioIDEnum.FMA:
                case RadioIDEnum.FMB:
                case RadioIDEnum.GPS1:
                    return String.Format("{0:000}.{1:00}", value / 100, (value % 100));
                case RadioIDEnum.GPS2:
                case RadioIDEnum.GPS3:
                    return String.Format("{0:000}.{1:0}", value / 10, (value % 10));
                case RadioIDEnum.ADF1:
                case RadioIDEnum.ADF2:
                    return String.Format("{0:0000}", value);
                case RadioIDEnum.VOR1:
                case RadioIDEnum.VOR2:
                    return String.Format("{0:0}.{1:000}", value / 1000, (value % 1000));
            }
            return null;
        }

        /// <summary>
        /// Serializes each radio as one XML string. The id attribute appears only when a radio id
        /// is set and mcom only when the captain flag is set; serial and type are always present.
        /// </summary>
        public string[] getAdvancedConfigData()
        {
            return getRadios().Select(x => new XElement("radio", x.radio.HasValue ? new XAttribute("id", x.radio.Value) : null,
                                               x.mcomCaptain.HasValue ? new XAttribute("mcom", x.mcomCaptain.Value) : null, new XAttribute("serial", x.serial),
                                               new XAttribute("type", x.radioType)).ToString()).ToArray();
        }

        /// <summary>
        /// Parses each string as an element with serial, config and radioId attributes, then calls
        /// setupMode(config, radioId) on every radio with that serial. A missing attribute or
        /// malformed value throws, and any strings after it are not handled.
        /// </summary>
        public void setAdvancedConfigData(string[] data)
        {
            List<IRadio> radios = getRadios();
            foreach (XElement element in data.Select(s => XElement.Parse(s)))
            {
                string serial = element.Attribute("serial").Value;
                bool inConfig = bool.Parse(element.Attribute("config").Value);
                int id = int.Parse(element.Attribute("radioId").Value);
                radios.Where(r => r.serial == serial).ToList().ForEach(r => r.setupMode(inConfig, id));
            }
        }

        /// <summary>
        /// Common surface for USB and network radio-type devices, so updateConfig() and the
        /// advanced-config methods can treat them alike. radio applies to Generic types and
        /// mcomCaptain to RMP types.
        /// </summary>
        public interface IRadio
        {
            string serial { get; }
            RadioIDEnum? radio { get; set; }
            bool? mcomCaptain { get; set; }
            RadioTypeEnum radioType { get; }
            void setupMode(bool enable, int id);
        }

        public enum RadioTypeEnum
        {
            Generic = 0,
            RMP = 1
        }

        /// <summary>
        /// Base for per-board panel logic. The driver calls inputCallback() with the library's
        /// 1-based switch number, getGlobalInput() and setGlobalOutput() for global entities,
        /// process() each tick and close() at shutdown. Each default does nothing or returns null,
        /// so subclasses override only what their board uses.
        /// </summary>
        internal class FDSSpecificDevice
        {
            protected int session;
            internal BoardCaps capabilities;
            internal String serial;

            public virtual void inputCallback(int switchNumber, int direction)
            {
            }

            protected FDSSpecificDevice(BoardCaps capabilities, String serial, int session)
            {
                this.capabilities = capabilities;
                this.session = session;
                this.serial = serial;
            }

            internal virtual void close()
            {

            }

            /// <summary>
            /// Picks the panel class by board type code. The MCP, EFIS and JetMax MCP variants need
            /// mcpSupport and otherwise fall through to null. The bool arguments choose the EFIS
            /// side and the second-version pin layouts. Any unlisted code returns null.
            /// </summary>
            internal static FDSSpecificDevice create(BoardCaps caps, String serial, int session)
            {
                switch (caps.szBoardType)
                {
                    case "3318":
                        return new MCOM(caps, serial, session);
                    case "3306":
                    case "3324":
                        return new ElecDevice(caps, serial, session);
                    case "330A":
                        // protection if mcpSupport == false
                        if (!mcpSupport)
                        {
                            break;
                        }
                        return new MCP(caps, serial, session, false);
                    case "332C": // MCP Version 2
                        // protection if mcpSupport == false
                        if (!mcpSupport)
                        {
                            break;
                        }
                        return new MCP(caps, serial, session, true);

                    case "330B": // EFIS captain
                        if (!mcpSupport)
                        {
                            break;
                        }
                        return new EFIS(caps, serial, session, true, false);
                    case "332D": // EFIS captain V2
                        if (!mcpSupport)
                        {
                            break;
                        }
                        return new EFIS(caps, serial, session, true, true);
                    case "330C": // EFIS F/O
                        if (!mcpSupport)
                        {
                            break;
                        }
                        return new EFIS(caps, serial, session, false, false);
                    case "332E": // EFIS F/O
                        if (!mcpSupport)
                        {
                            break;
                        }
                        return new EFIS(caps, serial, session, false, true);
                    case "330F":
                        if (!mcpSupport)
                        {
                            break;
                        }
                        return new JetMaxMCP(caps, serial, session);
                    case "3311":
                        if (!mcpSupport)
                        {
                            break;
                        }
                        return new MXMCP(caps, serial, session);
                    case "3404":
                        if (!mcpSupport)
                        {
                            break;
                        }
                        return new JetMax2(caps, serial, session);
                    case "3401":
                        return new JetMaxRadio(caps, serial, session);
                    case "4C5A":
                        return new Radio(caps, serial, session);
                    case "3402":
                    case "3305":
                        return new XPDR(caps, serial, session);
                }
                return null;
            }

            internal virtual int? getGlobalInput(GlobalEntityEnum entity)
            {
                return null;
            }

            internal virtual void process()
            {

            }

            internal virtual void setGlobalOutput(GlobalEntityEnum entity, int value)
            {

            }

            /// <summary>
            /// This board's config is the element whose id equals its serial.
            /// </summary>
            internal XElement readConfig()
            {
                return FDS.getConfig(serial);
            }


        }

        internal partial class ElecDevice : FDSSpecificDevice
        {

            /// <summary>
            /// Turn counts since the last read, then the last values received for the two
            /// five-digit fields, then the text last written to each field so process() rewrites
            /// only on change, then the dashed-display flag.
            /// </summary>
            private int flightAltDelta, landAltDelta;
            private int landAltValue, flightAltValue;
            private String landAlt, flightAlt;
            private bool displayDashed;
            /// <summary>
            /// The position in this array picks the 7-segment field in setGlobalOutput(): index 0
            /// at n7SegmentFirst, 3 at +2, 4 at +4, 2 at +6 and 5 at +9.
            /// </summary>
            private GlobalEntityEnum[] ElectricalPanelIds = {GlobalEntityEnum.XPDR1_VALUE,GlobalEntityEnum.XPDR2_VALUE,GlobalEntityEnum.GS_RESET,
                                                       GlobalEntityEnum.LANDING_ALTITUDE,GlobalEntityEnum.TERRAIN_CLEARANCE_FLOOR,GlobalEntityEnum.TERRAIN_CLEARANCE_FLOOR_DASH};
            /// <summary>
            /// Counts presses only (nonzero direction) on four buttons whose pins depend on the
            /// board type: 3306 uses 25 to 28 and 3324 uses 1 to 4. Up and down presses move the
            /// flight and landing counts by one; other board types are ignored.
            /// </summary>
            public override void inputCallback(int switchNumber, int direction)
            {
                if (direction != 0) {
                    int upPin, downPin, landUp, landDown;
                    if (capabilities.szBoardType == "3306") {
                        upPin = 25;
                        downPin = 26;
                        landUp = 27;
                        landDown = 28;
                    }
                    else if (capabilities.szBoardType == "3324")
                    {
                        upPin = 3;
                        downPin = 4;
                        landUp = 1;
                        landDown = 2;
                    } else {
                        return;
                    }
                    if (switchNumber == upPin) {
                        flightAltDelta++;
                    }
                    else if (switchNumber == downPin)
                    {
                        flightAltDelta--;
                    }
                    else if (switchNumber == landUp)
                    {
                        landAltDelta++;
                    }
                    else if (switchNumber == landDown)
                    {
                        landAltDelta--;
                    }
                }
            }

            /// <summary>
            /// Returns the count and sets it back to zero. Three up presses and one down press give
            /// 2 on the next ALT_SELECT read and 0 on the read after.
            /// </summary>
            internal override int? getGlobalInput(GlobalEntityEnum entity)
            {
                if (entity == GlobalEntityEnum.ALT_SELECT)
                {
                    int ret = flightAltDelta;
                    flightAltDelta = 0;
                    return ret;
                    
                }
                if (entity == GlobalEntityEnum.CAPT_RADIO_ALT) {
                    int ret = landAltDelta;
                    landAltDelta = 0;
                    return ret;
                }
                return null;
            }

            /// <summary>
            /// Writes panel values straight into their field, and -1 blanks it. For example, a
            /// TERRAIN_CLEARANCE_FLOOR (index 4) value of 7 shows "07" at n7SegmentFirst + 4.
            /// LAND_ALT and FLIGHT_ALT are only stored here and drawn by process(); CAPT_RALT_FLAG
            /// switches both fields to dashes.
            /// </summary>
            internal override void setGlobalOutput(GlobalEntityEnum entity, int val)
            {
                int pos = capabilities.n7SegmentFirst;
                int idx = Array.IndexOf<GlobalEntityEnum>(ElectricalPanelIds, entity);
                if (idx >= 0) {
                    switch(idx) {
                        case 0: 
                            interfaceIT_7Segment_Display(session, val == -1 ? "  " : String.Format("{0:00}", val), pos);
                            break;
                        case 2:
                            interfaceIT_7Segment_Display(session, val == -1 ? "   " : String.Format("{0:000}", val), pos + 6);
                            break;
                        case 3:
                            interfaceIT_7Segment_Display(session, val == -1 ? "  " : String.Format("{0:00}", val), pos + 2);
                            break;
                        case 4:
                            interfaceIT_7Segment_Display(session, val == -1 ? "  " : String.Format("{0:00}", val ), pos + 4);
                            break;
                        case 5:
                            interfaceIT_7Segment_Display(session, val == -1 ? "   " : String.Format("{0:000}", val ), pos + 9);
                            break;
                    }
                }
                switch(entity) {
                    case GlobalEntityEnum.LAND_ALT:
                        landAltValue = val;
                        break;
                    case GlobalEntityEnum.FLIGHT_ALT:
                        flightAltValue = val;
                        break;
                    case GlobalEntityEnum.CAPT_RALT_FLAG:
                        displayDashed = val != 0;
                        break;
                }
            }



            /// <summary>
            /// Formats both altitudes each tick and writes a field only when its text has changed.
            /// Positive values get five digits (3500 → "03500"), while zero and negatives use four
            /// (-200 → "-0200", 0 → "0000"). The two board types put the fields at +12 and +17 in
            /// swapped order. Any other type leaves both positions at 0, which skips the writes.
            /// </summary>
            internal override void process()
            {
                int pos = capabilities.n7SegmentFirst;
                String nflightAlt = displayDashed ? "- - -" : String.Format(flightAltValue > 0 ? "{0:00000}" : "{0:0000}",flightAltValue);
                String nlandAlt = displayDashed ? "- - -" : String.Format(landAltValue > 0 ? "{0:00000}" : "{0:0000}", landAltValue);
                int posLand = 0, posFlight = 0;
                if (capabilities.szBoardType == "3306")
                {
                    posLand = pos + 17;
                    posFlight = pos + 12;
                }
                else if (capabilities.szBoardType == "3324")
                {
                    posLand = pos + 12;

                    posFlight = pos + 17;
                }
                if (nflightAlt != flightAlt && posFlight != 0)
                {
                    flightAlt = nflightAlt;
                    interfaceIT_7Segment_Display(session, flightAlt, posFlight);
                }
                if (nlandAlt != landAlt && posLand != 0)
                {
                    landAlt = nlandAlt;
                    interfaceIT_7Segment_Display(session, landAlt, posLand);
                }
            }

            /// <summary>
            /// Turns the digits off at shutdown.
            /// </summary>
            internal override void close()
            {
                interfaceIT_7Segment_Enable(session, false);
            }
        }

        /// <summary>
        /// Shared logic for MCP-like panels. Subclasses fill switchNumbers, encodersPlus,
        /// encodersMinus and multiStateSwitches with pin numbers. This class turns switch callbacks
        /// into accelerated encoder counts, switch states and selector positions, all read through
        /// getGlobalInput().
        /// </summary>
        internal class MCPBase : FDSSpecificDevice
        {
            /// <summary>
            /// Smoothed seconds between detents per encoder entity. Below 0.2 s, a detent counts as
            /// the entity's acceleration value.
            /// </summary>
            private Dictionary<GlobalEntityEnum, double> avgEncoderSpeed = new Dictionary<GlobalEntityEnum,double>();
            /// <summary>
            /// Step size for each detent while a knob turns fast; entities not listed step by 1 at
            /// any speed.
            /// </summary>
            internal static Dictionary<GlobalEntityEnum,int> acceleration = new Dictionary<GlobalEntityEnum,int>()
            {
                {GlobalEntityEnum.ENC_HEADING,3},{GlobalEntityEnum.ENC_ALT,5},{GlobalEntityEnum.ENC_CRS1,5},{GlobalEntityEnum.ENC_SPD,5},
                {GlobalEntityEnum.ENC_IAS_MACH,1},{GlobalEntityEnum.ENC_VERTI,3},
                {GlobalEntityEnum.CAPT_BARO_HPA,2},{GlobalEntityEnum.FO_BARO_HPA,2}
            };

            /// <summary>
            /// Signed steps summed per encoder entity since the last getGlobalInput() read.
            /// </summary>
            private Dictionary<GlobalEntityEnum, int> encoders = new Dictionary<GlobalEntityEnum, int>();
            /// <summary>
            /// Time of the last detent per entity. An entity with no entry, such as on its first
            /// detent, always steps by 1.
            /// </summary>
            private Dictionary<GlobalEntityEnum,DateTime> encoderTiming = new Dictionary<GlobalEntityEnum, DateTime>();
            /// <summary>
            /// Dataline that MCP.setGlobalOutput() drives along with LOCALIZER_RED; null means
            /// none.
            /// </summary>
            protected virtual int? solenoidDataLine { get { return null; } }
            /// <summary>
            /// Maps each encoder entity to its rotaryReverse slot. handleEncoder() looks up every
            /// turned entity here, so each entity used in encodersPlus or encodersMinus needs an
            /// entry.
            /// </summary>
            internal static Dictionary<GlobalEntityEnum, int> encoderIndices = new Dictionary<GlobalEntityEnum, int>(){
                {GlobalEntityEnum.ENC_ALT,0},{GlobalEntityEnum.ENC_VERTI,1},{GlobalEntityEnum.ENC_SPD,2},{GlobalEntityEnum.ENC_HEADING,3},
                {GlobalEntityEnum.ENC_IAS_MACH,4},
                {GlobalEntityEnum.ENC_CRS1,5},{GlobalEntityEnum.CAPT_BARO_HPA,6},{GlobalEntityEnum.CAPT_BARO_INCH,7},
                {GlobalEntityEnum.FO_CRS2,8},{GlobalEntityEnum.FO_BARO_HPA,9}};
            /// <summary>
            /// Last direction for each mapped switch entity, kept until the switch changes again.
            /// </summary>
            internal Dictionary<GlobalEntityEnum, int> switchStates = new Dictionary<GlobalEntityEnum, int>();
            /// <summary>
            /// Last direction for every pin, mapped or not; selectors and JetMaxMCP's knob checks
            /// read it.
            /// </summary>
            internal Dictionary<int, int> rawSwitchStates = new Dictionary<int, int>();
            /// <summary>
            /// Pin-to-entity maps filled by subclass constructors; a pin in encodersPlus adds and a
            /// pin in encodersMinus subtracts.
            /// </summary>
            internal Dictionary<int, GlobalEntityEnum> encodersPlus, encodersMinus, switchNumbers;
            /// <summary>
            /// Maps an entity to an ordered pin list. The position of the first pin that is on
            /// becomes the selector value, and a -1 marks the position reported when no listed pin
            /// is on.
            /// </summary>
            internal Dictionary<GlobalEntityEnum, int[]> multiStateSwitches;

            /// <summary>
            /// Starts with an empty selector map; subclass constructors, which run after this one,
            /// replace it or add entries.
            /// </summary>
            internal MCPBase(BoardCaps caps, String serial, int session)
                : base(caps, serial, session)
            {
                multiStateSwitches = new Dictionary<GlobalEntityEnum, int[]>();
            }
            /// <summary>
            /// Adds one detent to the entity's running count. Speed is an exponential average of
            /// the gaps between detents, weighted 0.7 old and 0.3 new. With ENC_ALT (acceleration
            /// 5), a first detent adds 1. One 0.1 s later sets the average to 0.1 and adds 5, and
            /// one 0.3 s after that gives 0.07 + 0.09 = 0.16, still under 0.2, so it adds 5 again.
            /// A gap of 2 s or more resets the average to 0. The sign follows plus or minus and
            /// flips when the knob's rotaryReverse flag is set.
            /// </summary>
            internal void handleEncoder(int switchNumber)
            {
                bool plus = encodersPlus.ContainsKey(switchNumber);
                bool minus = encodersMinus.ContainsKey(switchNumber);
                if (plus | minus)
                {
                    GlobalEntityEnum entity = (plus ? encodersPlus : encodersMinus)[switchNumber];
                    int delta = 1;
                    int knobIndex = encoderIndices[entity];
                    if (encoderTiming.ContainsKey(entity))
                    {
                        double avgTime = avgEncoderSpeed.ContainsKey(entity) ? avgEncoderSpeed[entity] : 0;
                        double lastEncUse = DateTime.Now.Subtract(encoderTiming[entity]).TotalSeconds;
                        int acc = 1;
                        if (acceleration.ContainsKey(entity))
                        {
                            acc = acceleration[entity];
                        }
                        if (lastEncUse >= 2)
                        {
                            avgEncoderSpeed[entity] = 0;
                        }
                        else
                        {
                            avgEncoderSpeed[entity] = avgTime == 0 ? lastEncUse : avgTime * 0.7 + lastEncUse * (1 - 0.7);
                        }
                        if (avgEncoderSpeed[entity] < 0.2)
                        {
                            delta = acc;
                        }
                        Console.WriteLine("speed: " + avgTime + " avg: " + avgEncoderSpeed[entity]);
                    }
                    int oldVal = encoders.ContainsKey(entity) ? encoders[entity] : 0;
                    oldVal += delta * (plus ? 1 : -1) * (rotaryReverse[knobIndex] ? -1 : 1);
                    encoders[entity] = oldVal;
                    encoderTiming[entity] = DateTime.Now;
                }
            }
            /// <summary>
            /// Only presses (direction 1) count as encoder detents, so each pin edge adds one step.
            /// Every pin's direction is stored raw, and mapped pins also update their entity.
            /// </summary>
            public override void inputCallback(int switchNumber, int direction)
            {
                Console.WriteLine("Switch " + switchNumber + " direction " + direction);
                if (direction == 1)
                {
                    handleEncoder(switchNumber);
                }
                rawSwitchStates[switchNumber] = direction;
                if (switchNumbers.ContainsKey(switchNumber))
                {
                    switchStates[switchNumbers[switchNumber]] = direction;
                }
            }

            /// <summary>
            /// Encoder counts are used up when read. Selectors scan their pin list: for {-1,1,2},
            /// pin 2 on returns 2 and no pin on returns 0, the -1 slot. A list with no -1 and no
            /// pin on returns null, as does an empty list.
            /// </summary>
            internal override int? getGlobalInput(GlobalEntityEnum entity)
            {
                if (encoders.ContainsKey(entity))
                {
                    int ret = encoders[entity];
                    encoders[entity] = 0;
                    return ret;
                }
                if (switchStates.ContainsKey(entity))
                {
                    return switchStates[entity];
                }
                if (multiStateSwitches.ContainsKey(entity))
                {
                    int? idx = null;
                    for (int c = 0; c < multiStateSwitches[entity].Length; c++) {
                        int pin = multiStateSwitches[entity][c];
                        if (pin == -1) {
                            idx = c;
                        } else {
                            if (rawSwitchStates.ContainsKey(pin) && rawSwitchStates[pin] != 0)
                                return c;
                        }
                    }
                    return idx;
                }
                return null;
            }


        }

        /// <summary>
        /// EFIS panel logic. The constructor picks the captain or first-officer pin maps, and V2
        /// changes some pin assignments for the same entities.
        /// </summary>
        internal class EFIS : MCPBase
        {
            /// <summary>
            /// 1-based LED numbers offset by nLEDFirst - 1, so LED 1 lands on nLEDFirst.
            /// </summary>
            private int[] backlight = { 1, 2, 3, 4, 5, 6, 7 };

            /// <summary>
            /// Handles only panel-light dimming: a value of exactly 1 lights all seven LEDs, and
            /// anything else turns them off.
            /// </summary>
            internal override void setGlobalOutput(GlobalEntityEnum entity, int value)
            {
                if (entity == GlobalEntityEnum.CG_PANEL_LIGHT_DIM)
                {
                    foreach (int idx in backlight)
                    {
                        interfaceIT_LED_Set(session, idx + capabilities.nLEDFirst-1, value == 1);
                    }
                }
            }

            internal EFIS(BoardCaps caps, String serial, int session, bool captain, bool V2)
                : base(caps, serial, session)
            {
                if (captain)
                {
                    switchNumbers = new Dictionary<int, GlobalEntityEnum>(){{17,GlobalEntityEnum.ADIRS_DC_FAIL_ON},{18,GlobalEntityEnum.CAPT_NAV_LS},
                                                                        {19,GlobalEntityEnum.CAPT_MINS_BAROSET_PULL},{20,GlobalEntityEnum.CAPT_MINS_BAROSET_OUT},
                        {9,GlobalEntityEnum.CAPT_NARO_MAP_APP},{10,GlobalEntityEnum.CAPT_NARO_MAP_CTR},{11,GlobalEntityEnum.CAPT_NARO_MAP_VORDME},
                        {12,GlobalEntityEnum.CAPT_NARO_MAP_NDB},{13,GlobalEntityEnum.CAPT_NARO_PLAN},{14,GlobalEntityEnum.CAPT_NARO_RESTORE},{15,GlobalEntityEnum.CAPT_NARO_PRESETPOS},
                        {21,GlobalEntityEnum.CAPT_MINS_CANCEL_PULL},
                        {22,GlobalEntityEnum.CAPT_MINS_CANCEL_OUT}
                    };
                    // For CAPT_MINIMUMS, V2 swaps the two pins, which changes which physical
                    // position reads 0 and which reads 1. On the first-officer side, V2 swaps the
                    // plus and minus encoder pins.
                    multiStateSwitches = new Dictionary<GlobalEntityEnum, int[]>()
                    {
                        {GlobalEntityEnum.CAPT_ND_RANGE,new int[]{-1,1,2} },
                        {GlobalEntityEnum.FO_ND_RANGE,new int[]{-1,3,4} },
                        {GlobalEntityEnum.CAPT_VOR1_BEARING,new int[]{7,8} },
                        {GlobalEntityEnum.CAPT_MINIMUMS,V2 ? new int[] { 5,6} : new int[]{6,5}},
                        {GlobalEntityEnum.CAPT_MINIMUMS_RADIO,new int[]{33,34,35,36} },
                        {GlobalEntityEnum.CAPT_ND_MODE, new int[]{25,26,27,28,29,30,31,32}}
                    };
                    encodersMinus = new Dictionary<int, GlobalEntityEnum>() { { 42, GlobalEntityEnum.CAPT_BARO_HPA }, { 44, GlobalEntityEnum.CAPT_BARO_INCH } };
                    encodersPlus = new Dictionary<int, GlobalEntityEnum>() { { 41, GlobalEntityEnum.CAPT_BARO_HPA }, { 43, GlobalEntityEnum.CAPT_BARO_INCH } };
                }
                else
                {
                    switchNumbers = new Dictionary<int, GlobalEntityEnum>(){{17,GlobalEntityEnum.ADIRS_DC_FAIL_2_ON},{18,GlobalEntityEnum.FO_NAV_LS},
                        {19,GlobalEntityEnum.FO_MINS_BAROSET_PULL},{20,GlobalEntityEnum.FO_MINS_BAROSET_OUT},
                        {9,GlobalEntityEnum.FO_NARO_MAP_APP},{10,GlobalEntityEnum.FO_NARO_MAP_CTR},{11,GlobalEntityEnum.FO_NARO_MAP_VORDME},
                        {12,GlobalEntityEnum.FO_NARO_MAP_NDB},{13,GlobalEntityEnum.FO_NARO_PLAN},{14,GlobalEntityEnum.FO_NARO_RESTORE},{15,GlobalEntityEnum.FO_NARO_PRESETPOS},
                        {21,GlobalEntityEnum.FO_MINS_CANCEL_PULL},
                        {22,GlobalEntityEnum.FO_MINS_CANCEL_OUT}
                    };
                    multiStateSwitches = new Dictionary<GlobalEntityEnum, int[]>()
                    {
                        {GlobalEntityEnum.FO_VOR1_BEARING,new int[]{-1,1,2} },
                        {GlobalEntityEnum.CAPT_VOR2_BEARING,new int[]{-1,3,4} },
                        {GlobalEntityEnum.FO_VOR2_BEARING,new int[]{7,8} },
                        {GlobalEntityEnum.FO_MINIMUMS,new int[]{5,6}},
                        {GlobalEntityEnum.FO_MINIMUMS_RADIO,new int[]{33,34,35,36} },
                        {GlobalEntityEnum.FO_ND_MODE, new int[]{25,26,27,28,29,30,31,32}}
                    };
                    encodersMinus = new Dictionary<int, GlobalEntityEnum>() { { V2 ? 41 : 42, GlobalEntityEnum.FO_BARO_HPA }, { V2 ? 43 : 44, GlobalEntityEnum.FO_CRS2 } };
                    encodersPlus = new Dictionary<int, GlobalEntityEnum>() { { V2 ? 42 : 41, GlobalEntityEnum.FO_BARO_HPA }, { V2 ? 44 : 43, GlobalEntityEnum.FO_CRS2 } };
                }
            }
        }

        /// <summary>
        /// MCP panel with fixed LED numbers for its indicators and fixed 7-segment positions for
        /// each field. Subclass constructors run after this one and replace the maps and backLight.
        /// </summary>
        internal class MCP : MCPBase
        {
            internal Dictionary<GlobalEntityEnum, int> indicators;
            internal int[] backLight;
            protected override int? solenoidDataLine { get { return 16; } }

            /// <summary>
            /// Enables the digits before any field is written. Only V2 boards get ALT_SCALE pins;
            /// otherwise the empty list makes that selector read null.
            /// </summary>
            internal MCP(BoardCaps caps, String serial, int session, bool V2)
                : base(caps, serial, session)
            {
                interfaceIT_7Segment_Enable(session, true);
                backLight = new[] { 193, 195, 211, 215, 209, 213, 207, 205, 203, 201, 199, 197, 217, 219 };
                multiStateSwitches[GlobalEntityEnum.ALT_SCALE] = V2 ? new int[] { 28, 29, 25, 26, 27 } : new int[0];


                encodersPlus = new Dictionary<int, GlobalEntityEnum>() { { 60,GlobalEntityEnum.ENC_ALT}, { 50,GlobalEntityEnum.ENC_VERTI},
                        { 52,GlobalEntityEnum.ENC_SPD}, { 54,GlobalEntityEnum.ENC_HEADING}, { 56,GlobalEntityEnum.ENC_IAS_MACH},{58,GlobalEntityEnum.ENC_CRS1} };
                encodersMinus = new Dictionary<int, GlobalEntityEnum>() { { 59, GlobalEntityEnum.ENC_ALT }, { 49, GlobalEntityEnum.ENC_VERTI },
                        { 51, GlobalEntityEnum.ENC_SPD }, { 53, GlobalEntityEnum.ENC_HEADING }, { 55, GlobalEntityEnum.ENC_IAS_MACH },
                { 57, GlobalEntityEnum.ENC_CRS1 } };
                indicators = new Dictionary<GlobalEntityEnum, int>()
                    {
                        {GlobalEntityEnum.TOGA_RED, 227},
                        {GlobalEntityEnum.LOCALIZER_RED,231},
                        {GlobalEntityEnum.SPEED_MANAGED_RED,194},
                        {GlobalEntityEnum.SPEED_MANAGED_MAGENTA,196},
                        {GlobalEntityEnum.SPEED_SELECT_MAGENTA,212},
                        {GlobalEntityEnum.APP_RED,229},
                        {GlobalEntityEnum.VERTICAL_SPEED_SELECT_MAGENTA,216},
                        {GlobalEntityEnum.ALTITUDE_LOCK_RED,210},
                        {GlobalEntityEnum.ALTITUDE_LOCK_AMBER,214},
                        {GlobalEntityEnum.HEADING_TRUE_WHITE,208},
                        {GlobalEntityEnum.FLIGHT_PATH_ANGLE_SELECT_MAGENTA,206},
                        {GlobalEntityEnum.CMD_PENDING_AMBER,204},
                        {GlobalEntityEnum.CMD_ENGAGED_GREEN,202},
                        {GlobalEntityEnum.ALTITUDE_HOLD_GREEN,200},
                        {GlobalEntityEnum.LVL_CHANGE_MAGENTA,198},
                        {GlobalEntityEnum.AT_ARM_AMBER,218},
                        {GlobalEntityEnum.AT_ENGAGED_GREEN,220}
                    };
                switchNumbers = new Dictionary<int, GlobalEntityEnum>(){{2,GlobalEntityEnum.A},{4,GlobalEntityEnum.C},{6,GlobalEntityEnum.BANKLIMIT},
                    {7,GlobalEntityEnum.BANKLIMIT_AUTO},{21,GlobalEntityEnum.PITCH_TRIM_UNLOCK},{22,GlobalEntityEnum.PITCH_TRIM_LOCK},
                    {15,GlobalEntityEnum.SPEED_INTERVENTION},{17,GlobalEntityEnum.SPEED_NORMAL},{14,GlobalEntityEnum.APP},
                    {16,GlobalEntityEnum.LOC},{13,GlobalEntityEnum.HDG_VS},{12,GlobalEntityEnum.FMC},{20,GlobalEntityEnum.ALTITUDE_INTERVENTION},
                    {11,GlobalEntityEnum.ALTITUDE_NORMAL},{10,GlobalEntityEnum.SPEED_DOWN},{9,GlobalEntityEnum.ATHR},{18,GlobalEntityEnum.AT_DISCONNECT},
                    {1,GlobalEntityEnum.B},{8,GlobalEntityEnum.AP_DISCONNECT},{19,GlobalEntityEnum.ALTITUDE_DOWN},{3,GlobalEntityEnum.CWS}};
            }

            /// <summary>
            /// Indicator entities are checked first: any nonzero value lights the mapped LED, and
            /// LOCALIZER_RED also drives solenoidDataLine when a subclass defines one. Other
            /// entities write a field, and -1 blanks it. SPEED_COLOR 85 becomes " 085" at position
            /// 5, MCP_VERTI -800 becomes " -800" at 17, and MCP_ALTITUDE 3500 becomes "03500" at
            /// 12.
            /// </summary>
            internal override void setGlobalOutput(GlobalEntityEnum entity, int value)
            {
                if (indicators.ContainsKey(entity))
                {
                    interfaceIT_LED_Set(session, indicators[entity], value != 0);
                    if (entity == GlobalEntityEnum.LOCALIZER_RED)
                    {
                        if (solenoidDataLine.HasValue)
                        {
                            interfaceIT_Dataline_Set(session, solenoidDataLine.Value, value != 0);
                        }
                    }
                    return;
                }

                switch (entity)
                {
                    case GlobalEntityEnum.MASTERCAUTION_COLOR:
                        interfaceIT_7Segment_Display(session, (value == -1) ? "   " : String.Format("{0:000}", value), 1);
                        break;
                    case GlobalEntityEnum.SPEED_COLOR:
                        interfaceIT_7Segment_Display(session, (value == -1) ? "    " : String.Format("{0:000}", value).PadLeft(4), 5);
                        break;
                    case GlobalEntityEnum.HEADING_COLOR:
                        interfaceIT_7Segment_Display(session, (value == -1) ? "   " : String.Format("{0:000}", value), 9);
                        break;
                    case GlobalEntityEnum.MCP_ALTITUDE:
                        interfaceIT_7Segment_Display(session, (value == -1) ? "     " : String.Format("{0:00000}", value), 12);
                        break;
                    case GlobalEntityEnum.MCP_VERTI:
                        interfaceIT_7Segment_Display(session, (value == -1) ? "     " : String.Format("{0:0}", value).PadLeft(5), 17);
                        break;
                    case GlobalEntityEnum.MCP_IAS_MACH:
                        interfaceIT_7Segment_Display(session, (value == -1) ? "   " : String.Format("{0:000}", value ), 22);
                        break;
                    case GlobalEntityEnum.CG_PANEL_LIGHT_DIM:
                        // Backlight uses the same rule as EFIS: on only for a value of exactly 1.
                        foreach (int idx in backLight)
                        {
                            interfaceIT_LED_Set(session, idx, value == 1);
                        }
                        break;
                }

            }

            /// <summary>
            /// Turns the digits off at shutdown.
            /// </summary>
            internal override void close()
            {
                interfaceIT_7Segment_Enable(session, false);
            }
            /// <summary>
            /// Order in which JetMaxMCP steps bankAngleSelector: selector values 2, 3, 4, 0 and 1,
            /// which setBankLimitDisplay()'s table shows as 10, 15, 20, 25 and 30.
            /// </summary>
            protected static int[] bankAngleIndices = new[] { 2, 3, 4, 0, 1 };
        }

        /// <summary>
        /// MCP variant whose board also carries both EFIS sections. The base constructor runs first
        /// with V2 false; then this one replaces or extends every map with this board's pins, and
        /// the solenoid moves to dataline 5.
        /// </summary>
        internal class MXMCP : MCP
        {
            protected override int? solenoidDataLine { get { return 5; } }
            internal MXMCP(BoardCaps caps, String serial, int session)
                : base(caps, serial, session, false)
            {
                backLight = new[] { 209, 210, 211, 212, 213, 214, 215, 216, 217, 218, 219, 220, 221, 222, 223, 233, 234, 235, 236, 237, 238, 239, 240 };
                // These entries are added to the map the base set up; the empty ALT_SCALE list
                // from MCP is overwritten below.
                multiStateSwitches[GlobalEntityEnum.CAPT_MINIMUMS_RADIO] = new[] { 65, 66, 67, 68 };
                multiStateSwitches[GlobalEntityEnum.CAPT_ND_MODE] = new[] { 89, 90, 91, 92, 93, 94, 95, 96 };
                multiStateSwitches[GlobalEntityEnum.CAPT_ND_RANGE] = new[] { -1, 69, 70 };
                multiStateSwitches[GlobalEntityEnum.FO_ND_RANGE] = new[] { -1, 71, 72 };
                // For {79, -1}, pin 79 on reads 0 and otherwise the value is 1.
                multiStateSwitches[GlobalEntityEnum.CAPT_VOR1_BEARING] = new[] { 79, -1 };
                multiStateSwitches[GlobalEntityEnum.CAPT_MINIMUMS] = new[] {80, -1 };
                multiStateSwitches[GlobalEntityEnum.ALT_SCALE] = new[] { 29, 30, 26, 27, 28 };
                multiStateSwitches[GlobalEntityEnum.FO_MINIMUMS_RADIO] = new[] { 97,98,99,100 };
                multiStateSwitches[GlobalEntityEnum.FO_ND_MODE] = new[] { 121, 122, 123, 124, 125, 126, 127, 128 };
                multiStateSwitches[GlobalEntityEnum.FO_VOR1_BEARING] = new[] { -1, 101, 102};
                multiStateSwitches[GlobalEntityEnum.CAPT_VOR2_BEARING] = new[] { -1, 103, 104 };
                multiStateSwitches[GlobalEntityEnum.FO_VOR2_BEARING] = new[] { 111, -1 };
                multiStateSwitches[GlobalEntityEnum.FO_MINIMUMS] = new[] { 112, -1 };

                encodersPlus = new Dictionary<int, GlobalEntityEnum>() { { 34, GlobalEntityEnum.ENC_ALT }, { 36, GlobalEntityEnum.ENC_VERTI },
                        { 38, GlobalEntityEnum.ENC_SPD }, { 42, GlobalEntityEnum.ENC_HEADING }, { 44, GlobalEntityEnum.ENC_IAS_MACH},{46,GlobalEntityEnum.ENC_CRS1},
                        {58,GlobalEntityEnum.CAPT_BARO_HPA},{60,GlobalEntityEnum.CAPT_BARO_INCH},{61,GlobalEntityEnum.FO_BARO_HPA},{64,GlobalEntityEnum.FO_CRS2}
                };
                encodersMinus = new Dictionary<int, GlobalEntityEnum>() { { 33, GlobalEntityEnum.ENC_ALT }, { 35, GlobalEntityEnum.ENC_VERTI },
                        { 37, GlobalEntityEnum.ENC_SPD }, { 41, GlobalEntityEnum.ENC_HEADING }, { 43, GlobalEntityEnum.ENC_IAS_MACH },
                    {45,GlobalEntityEnum.ENC_CRS1},
                        {57,GlobalEntityEnum.CAPT_BARO_HPA},{59,GlobalEntityEnum.CAPT_BARO_INCH},{62,GlobalEntityEnum.FO_BARO_HPA},{63,GlobalEntityEnum.FO_CRS2}
                    };
               
                indicators = new Dictionary<GlobalEntityEnum, int>()
                    {
                        {GlobalEntityEnum.TOGA_RED, 225},
                        {GlobalEntityEnum.LOCALIZER_RED,227},
                        {GlobalEntityEnum.SPEED_MANAGED_RED,193},
                        {GlobalEntityEnum.SPEED_MANAGED_MAGENTA,194},
                        {GlobalEntityEnum.SPEED_SELECT_MAGENTA,195},
                        {GlobalEntityEnum.APP_RED,226},
                        {GlobalEntityEnum.VERTICAL_SPEED_SELECT_MAGENTA,196},
                        {GlobalEntityEnum.ALTITUDE_LOCK_RED,197},
                        {GlobalEntityEnum.ALTITUDE_LOCK_AMBER,198},
                        {GlobalEntityEnum.HEADING_TRUE_WHITE,199},
                        {GlobalEntityEnum.FLIGHT_PATH_ANGLE_SELECT_MAGENTA,201},
                        {GlobalEntityEnum.CMD_PENDING_AMBER,202},
                        {GlobalEntityEnum.CMD_ENGAGED_GREEN,203},
                        {GlobalEntityEnum.ALTITUDE_HOLD_GREEN,204},
                        {GlobalEntityEnum.LVL_CHANGE_MAGENTA,206},
                        {GlobalEntityEnum.AT_ARM_AMBER,205},
                        {GlobalEntityEnum.AT_ENGAGED_GREEN,207}
                    };
                switchNumbers = new Dictionary<int, GlobalEntityEnum>(){
                    {2,GlobalEntityEnum.A},
                    {3,GlobalEntityEnum.C},
                    {4,GlobalEntityEnum.BANKLIMIT},
                    {5,GlobalEntityEnum.BANKLIMIT_AUTO},
                    {6,GlobalEntityEnum.PITCH_TRIM_UNLOCK},
                    {7,GlobalEntityEnum.PITCH_TRIM_LOCK},
                    {8,GlobalEntityEnum.PITCH_TRIM_LOCK},
                    {9,GlobalEntityEnum.SPEED_INTERVENTION},
                    {10,GlobalEntityEnum.SPEED_NORMAL},
                    {12,GlobalEntityEnum.APP},
                    {13,GlobalEntityEnum.LOC},
                    {14,GlobalEntityEnum.HDG_VS},
                    {15,GlobalEntityEnum.FMC},
                    {16,GlobalEntityEnum.ALTITUDE_INTERVENTION},
                    {17,GlobalEntityEnum.ALTITUDE_NORMAL},
                    {18,GlobalEntityEnum.ALTITUDE_INTERVENTION},
                    {19,GlobalEntityEnum.SPEED_DOWN},
                    {20,GlobalEntityEnum.ATHR},
                    {21,GlobalEntityEnum.AT_DISCONNECT},
                    {22,GlobalEntityEnum.B},
                    {23,GlobalEntityEnum.AP_DISCONNECT},
                    {24,GlobalEntityEnum.ALTITUDE_DOWN},
                    {25,GlobalEntityEnum.CWS},
                    {73,GlobalEntityEnum.ADIRS_DC_FAIL_ON},
                    {74,GlobalEntityEnum.CAPT_NAV_LS},
                    {75,GlobalEntityEnum.CAPT_MINS_BAROSET_PULL},
                    {76,GlobalEntityEnum.CAPT_MINS_BAROSET_OUT},
                    {77,GlobalEntityEnum.CAPT_MINS_CANCEL_PULL},
                    {78,GlobalEntityEnum.CAPT_MINS_CANCEL_OUT},
                    {81,GlobalEntityEnum.CAPT_NARO_MAP_APP},
                    {82,GlobalEntityEnum.CAPT_NARO_MAP_CTR},
                    {83,GlobalEntityEnum.CAPT_NARO_MAP_VORDME},
                    {84,GlobalEntityEnum.CAPT_NARO_MAP_NDB},
                    {85,GlobalEntityEnum.CAPT_NARO_PLAN},
                    {86,GlobalEntityEnum.CAPT_NARO_RESTORE},
                    {87,GlobalEntityEnum.CAPT_NARO_PRESETPOS},
                    {105,GlobalEntityEnum.ADIRS_DC_FAIL_2_ON},
                    {106,GlobalEntityEnum.FO_NAV_LS},
                    {107,GlobalEntityEnum.FO_MINS_CANCEL_PULL},
                    {108,GlobalEntityEnum.FO_MINS_CANCEL_OUT},
                    {109,GlobalEntityEnum.FO_MINS_BAROSET_PULL},
                    {110,GlobalEntityEnum.FO_MINS_BAROSET_OUT},
                    {113,GlobalEntityEnum.FO_NARO_MAP_APP},
                    {114,GlobalEntityEnum.FO_NARO_MAP_CTR},
                    {115,GlobalEntityEnum.FO_NARO_MAP_VORDME},
                    {116,GlobalEntityEnum.FO_NARO_MAP_NDB},
                    {117,GlobalEntityEnum.FO_NARO_PLAN},
                    {118,GlobalEntityEnum.FO_NARO_RESTORE},
                    {119,GlobalEntityEnum.FO_NARO_PRESETPOS}
                };
            }
        }

        /// <summary>
        /// Second JetMax layout. It keeps JetMaxMCP's knob-held behaviour and its getGlobalInput()
        /// handling of ALT_SCALE, CAPT_MINIMUMS and CAPT_VOR1_BEARING. It then replaces the maps
        /// with its own pins, including first-officer switches.
        /// </summary>
        internal class JetMax2 : JetMaxMCP
        {
            internal JetMax2(BoardCaps caps, String serial, int session) : base(caps, serial, session)
            {
                backLight = new[] { 209, 210, 211, 212, 213, 214, 215, 216, 217, 218, 219, 220, 221, 222, 223, 233, 234, 235, 236, 237, 238, 239, 240 };
                // Replaces the selector map instead of extending it, so only these four selectors
                // remain; JetMaxMCP still answers ALT_SCALE from bankAngleSelector.
                multiStateSwitches = new Dictionary<GlobalEntityEnum, int[]>()
                {
                    {GlobalEntityEnum.CAPT_MINIMUMS_RADIO, new[] { 65, 66, 67, 68 }},
                    {GlobalEntityEnum.CAPT_ND_MODE, new[] { 89, 90, 91, 92, 93, 94, 95, 96 }},
                    {GlobalEntityEnum.CAPT_ND_RANGE, new[] { -1, 69, 70 }},
                    {GlobalEntityEnum.FO_ND_RANGE, new[] { -1, 71, 72 }}
                };
                encodersPlus = new Dictionary<int, GlobalEntityEnum>() { { 34, GlobalEntityEnum.ENC_ALT}, { 36, GlobalEntityEnum.ENC_VERTI },
                        { 38, GlobalEntityEnum.ENC_SPD }, { 42, GlobalEntityEnum.ENC_HEADING }, { 44, GlobalEntityEnum.ENC_IAS_MACH},
                        {46,GlobalEntityEnum.ENC_CRS1},
                        {58,GlobalEntityEnum.CAPT_BARO_HPA},{60,GlobalEntityEnum.CAPT_BARO_INCH},{61,GlobalEntityEnum.FO_BARO_HPA},{64,GlobalEntityEnum.FO_CRS2}};
                encodersMinus = new Dictionary<int, GlobalEntityEnum>() { { 33, GlobalEntityEnum.ENC_ALT }, { 35, GlobalEntityEnum.ENC_VERTI },
                        { 37, GlobalEntityEnum.ENC_SPD }, { 41, GlobalEntityEnum.ENC_HEADING }, { 43, GlobalEntityEnum.ENC_IAS_MACH },
                    {45,GlobalEntityEnum.ENC_CRS1},
                        {57,GlobalEntityEnum.CAPT_BARO_HPA},{59,GlobalEntityEnum.CAPT_BARO_INCH},{62,GlobalEntityEnum.FO_BARO_HPA},{63,GlobalEntityEnum.FO_CRS2}};
                indicators = new Dictionary<GlobalEntityEnum, int>()
                    {
                        {GlobalEntityEnum.TOGA_RED, 225},
                        {GlobalEntityEnum.LOCALIZER_RED,227},
                        {GlobalEntityEnum.SPEED_MANAGED_RED,193},
                        {GlobalEntityEnum.SPEED_MANAGED_MAGENTA,194},
                        {GlobalEntityEnum.SPEED_SELECT_MAGENTA,195},
                        {GlobalEntityEnum.APP_RED,226},
                        {GlobalEntityEnum.VERTICAL_SPEED_SELECT_MAGENTA,196},
                        {GlobalEntityEnum.ALTITUDE_LOCK_RED,197},
                        {GlobalEntityEnum.ALTITUDE_LOCK_AMBER,198},
                        {GlobalEntityEnum.HEADING_TRUE_WHITE,199},
                        {GlobalEntityEnum.FLIGHT_PATH_ANGLE_SELECT_MAGENTA,210},
                        {GlobalEntityEnum.CMD_PENDING_AMBER,202},
                        {GlobalEntityEnum.CMD_ENGAGED_GREEN,203},
                        {GlobalEntityEnum.ALTITUDE_HOLD_GREEN,204},
                        {GlobalEntityEnum.LVL_CHANGE_MAGENTA,206},
                        {GlobalEntityEnum.AT_ARM_AMBER,205},
                        {GlobalEntityEnum.AT_ENGAGED_GREEN,207}
                    };
                switchNumbers = new Dictionary<int, GlobalEntityEnum>(){
                    {2,GlobalEntityEnum.A},
                    {3,GlobalEntityEnum.C},
                    {4,GlobalEntityEnum.BANKLIMIT},
                    {5,GlobalEntityEnum.BANKLIMIT_AUTO},
                    {6,GlobalEntityEnum.PITCH_TRIM_UNLOCK},
                    {7,GlobalEntityEnum.PITCH_TRIM_LOCK},
                    {8,GlobalEntityEnum.PITCH_TRIM_LOCK},
                    {9,GlobalEntityEnum.SPEED_INTERVENTION},
                    {10,GlobalEntityEnum.SPEED_NORMAL},
                    {12,GlobalEntityEnum.APP},
                    {13,GlobalEntityEnum.LOC},
                    {14,GlobalEntityEnum.HDG_VS},
                    {15,GlobalEntityEnum.FMC},
                    {16,GlobalEntityEnum.ALTITUDE_INTERVENTION},
                    {17,GlobalEntityEnum.ALTITUDE_NORMAL},
                    {18,GlobalEntityEnum.ALTITUDE_INTERVENTION},
                    {19,GlobalEntityEnum.SPEED_DOWN},
                    {20,GlobalEntityEnum.ATHR},
                    {21,GlobalEntityEnum.AT_DISCONNECT},
                    {22,GlobalEntityEnum.B},
                    {23,GlobalEntityEnum.AP_DISCONNECT},
                    {24,GlobalEntityEnum.ALTITUDE_DOWN},
                    {25,GlobalEntityEnum.CWS},
                    {73,GlobalEntityEnum.ADIRS_DC_FAIL_ON},
                    {74,GlobalEntityEnum.CAPT_NAV_LS},
                    {75,GlobalEntityEnum.CAPT_MINS_BAROSET_PULL},
                    {76,GlobalEntityEnum.CAPT_MINS_BAROSET_OUT},
                    {81,GlobalEntityEnum.CAPT_NARO_MAP_APP},
                    {82,GlobalEntityEnum.CAPT_NARO_MAP_CTR},
                    {83,GlobalEntityEnum.CAPT_NARO_MAP_VORDME},
                    {84,GlobalEntityEnum.CAPT_NARO_MAP_NDB},
                    {85,GlobalEntityEnum.CAPT_NARO_PLAN},
                    {86,GlobalEntityEnum.CAPT_NARO_RESTORE},
                    {87,GlobalEntityEnum.CAPT_NARO_PRESETPOS},
                    {77,GlobalEntityEnum.CAPT_MINS_CANCEL_PULL},
                    {78,GlobalEntityEnum.CAPT_MINS_CANCEL_OUT},
                    {105,GlobalEntityEnum.ADIRS_DC_FAIL_2_ON},
                    {106,GlobalEntityEnum.FO_NAV_LS},
                    {107,GlobalEntityEnum.FO_MINS_BAROSET_PULL},
                    {108,GlobalEntityEnum.FO_MINS_BAROSET_OUT},
                    {113,GlobalEntityEnum.FO_NARO_MAP_APP},
                    {114,GlobalEntityEnum.FO_NARO_MAP_CTR},
                    {115,GlobalEntityEnum.FO_NARO_MAP_VORDME},
                    {116,GlobalEntityEnum.FO_NARO_MAP_NDB},
                    {117,GlobalEntityEnum.FO_NARO_PLAN},
                    {118,GlobalEntityEnum.FO_NARO_RESTORE},
                    {119,GlobalEntityEnum.FO_NARO_PRESETPOS},
                    {109,GlobalEntityEnum.FO_MINS_CANCEL_PULL},
                    {110,GlobalEntityEnum.FO_MINS_CANCEL_OUT}
                };
            }
        }

        /// <summary>
        /// MCP variant where holding a knob changes what the knobs do. Holding the heading knob
        /// (pin 11) turns the speed encoder into a bank-limit selector shown in the heading window.
        /// Holding the minimums knob (77) or baro knob (78) makes a turn set a two-way mode instead
        /// of counting. A press and release with no such turn gives a one-time pulse.
        /// </summary>
        internal class JetMaxMCP : MCP
        {
            protected override int? solenoidDataLine { get { return null; } }
            /// <summary>
            /// Set by a press of knob 77 or 78. Cleared by a turn while the knob is held, or by the
            /// read that reports the pulse.
            /// </summary>
            private bool pushMinimumReset, pushBaroStd;

            /// <summary>
            /// Read from rawSwitchStates, which inputCallback() updates before any check, so the
            /// value includes the current event.
            /// </summary>
            protected virtual bool headingKnobPushed { get { return rawSwitchStates.ContainsKey(11) && rawSwitchStates[11] != 0; } }
            protected virtual bool minimumsKnobPushed { get { return rawSwitchStates.ContainsKey(77) && rawSwitchStates[77] != 0; } }
            protected virtual bool baroKnobPushed { get { return rawSwitchStates.ContainsKey(78) && rawSwitchStates[78] != 0; } }

            /// <summary>
            /// Last HEADING_COLOR value, drawn again when the heading knob is released.
            /// </summary>
            private int headingBackup;
            /// <summary>
            /// Index into setBankLimitDisplay()'s table, starting at 0 (25) and reported as
            /// ALT_SCALE.
            /// </summary>
            private int bankAngleSelector;
            /// <summary>
            /// Set by knob-held turns: minimumsRadio by the HPA encoder while knob 77 is held,
            /// baroInch by the inch encoder while knob 78 is held. After applying the reversal
            /// flag, a minus turn sets true and a plus turn sets false.
            /// </summary>
            private bool minimumsRadio;
            private bool baroInch;

            /// <summary>
            /// The heading knob's pin 11 is not in switchNumbers; inputCallback() handles it alone.
            /// </summary>
            internal JetMaxMCP(BoardCaps caps, String serial, int session) : base(caps, serial, session, false)
            {
                backLight = new[] { 209, 210, 211, 212, 213, 214, 215, 216, 217, 218, 219, 220, 221, 222, 223, 224 };
                encodersPlus  =  new Dictionary<int, GlobalEntityEnum>() { { 34, GlobalEntityEnum.ENC_ALT}, { 36, GlobalEntityEnum.ENC_VERTI },
                        { 38, GlobalEntityEnum.ENC_SPD }, { 42, GlobalEntityEnum.ENC_HEADING }, { 44, GlobalEntityEnum.ENC_IAS_MACH},{46,GlobalEntityEnum.ENC_CRS1},
                        {58,GlobalEntityEnum.CAPT_BARO_HPA},{60,GlobalEntityEnum.CAPT_BARO_INCH} };
                encodersMinus =  new Dictionary<int, GlobalEntityEnum>() { { 33, GlobalEntityEnum.ENC_ALT }, { 35, GlobalEntityEnum.ENC_VERTI },
                        { 37, GlobalEntityEnum.ENC_SPD }, { 42, GlobalEntityEnum.ENC_HEADING },{41,GlobalEntityEnum.ENC_HEADING},{43,GlobalEntityEnum.ENC_IAS_MACH},
                        {45,GlobalEntityEnum.ENC_CRS1},{57,GlobalEntityEnum.CAPT_BARO_HPA},{59,GlobalEntityEnum.CAPT_BARO_INCH} };
                indicators = new Dictionary<GlobalEntityEnum, int>()
                    {
                        {GlobalEntityEnum.TOGA_RED, 225},
                        {GlobalEntityEnum.LOCALIZER_RED,226},
                        {GlobalEntityEnum.SPEED_MANAGED_RED,193},
                        {GlobalEntityEnum.SPEED_MANAGED_MAGENTA,194},
                        {GlobalEntityEnum.SPEED_SELECT_MAGENTA,195},
                        {GlobalEntityEnum.APP_RED,227},
                        {GlobalEntityEnum.VERTICAL_SPEED_SELECT_MAGENTA,196},
                        {GlobalEntityEnum.ALTITUDE_LOCK_RED,197},
                        {GlobalEntityEnum.ALTITUDE_LOCK_AMBER,198},
                        {GlobalEntityEnum.HEADING_TRUE_WHITE,199},
                        {GlobalEntityEnum.FLIGHT_PATH_ANGLE_SELECT_MAGENTA,201},
                        {GlobalEntityEnum.CMD_PENDING_AMBER,202},
                        {GlobalEntityEnum.CMD_ENGAGED_GREEN,203},
                        {GlobalEntityEnum.ALTITUDE_HOLD_GREEN,204},
                        {GlobalEntityEnum.LVL_CHANGE_MAGENTA,206},
                        {GlobalEntityEnum.AT_ARM_AMBER,205},
                        {GlobalEntityEnum.AT_ENGAGED_GREEN,207}
                    };
                switchNumbers  =new Dictionary<int,GlobalEntityEnum>() {{2,GlobalEntityEnum.A},
                        {3,GlobalEntityEnum.C},
                        {4,GlobalEntityEnum.BANKLIMIT},
                        {5,GlobalEntityEnum.BANKLIMIT_AUTO},
                        {6,GlobalEntityEnum.PITCH_TRIM_UNLOCK},
                        {7,GlobalEntityEnum.PITCH_TRIM_LOCK},
                        {8,GlobalEntityEnum.PITCH_TRIM_LOCK},
                    {9,GlobalEntityEnum.SPEED_INTERVENTION},
                    {10,GlobalEntityEnum.SPEED_NORMAL},
                    {12,GlobalEntityEnum.APP},
                    {13,GlobalEntityEnum.LOC},
                    {14,GlobalEntityEnum.HDG_VS},
                    {15,GlobalEntityEnum.FMC},
                    {16,GlobalEntityEnum.ALTITUDE_INTERVENTION},
                    {17,GlobalEntityEnum.ALTITUDE_NORMAL},
                    {18,GlobalEntityEnum.ALTITUDE_INTERVENTION},
                    {19,GlobalEntityEnum.SPEED_DOWN},
                    {20,GlobalEntityEnum.ATHR},
                        {21,GlobalEntityEnum.AT_DISCONNECT},
                        {22,GlobalEntityEnum.B},
                        {23,GlobalEntityEnum.AP_DISCONNECT},
                        {24,GlobalEntityEnum.ALTITUDE_DOWN},
                        {25,GlobalEntityEnum.CWS},
                    {73,GlobalEntityEnum.ADIRS_DC_FAIL_ON},
                    {74,GlobalEntityEnum.CAPT_NAV_LS},
                    {75,GlobalEntityEnum.CAPT_MINS_BAROSET_PULL},
                    {76,GlobalEntityEnum.CAPT_MINS_BAROSET_OUT},
                    {81,GlobalEntityEnum.CAPT_NARO_MAP_APP},
                    {82,GlobalEntityEnum.CAPT_NARO_MAP_CTR},
                    {83,GlobalEntityEnum.CAPT_NARO_MAP_VORDME},
                    {84,GlobalEntityEnum.CAPT_NARO_MAP_NDB},
                    {85,GlobalEntityEnum.CAPT_NARO_PLAN},
                    {86,GlobalEntityEnum.CAPT_NARO_RESTORE},
                    {87,GlobalEntityEnum.CAPT_NARO_PRESETPOS}
                    };

                multiStateSwitches = new Dictionary<GlobalEntityEnum, int[]>()
                {
                        {GlobalEntityEnum.CAPT_ND_RANGE,new []{-1,69,70}},
                        {GlobalEntityEnum.FO_ND_RANGE,new []{-1,71,72}},
                        {GlobalEntityEnum.CAPT_MINIMUMS_RADIO,new[]{65,66,67,68}},
                        {GlobalEntityEnum.CAPT_ND_MODE, new[]{89,90,91,92,93,94,95,96}},
                        {GlobalEntityEnum.ALT_SCALE,new[]{52,53,49,50,51}},

                };
            }
            /// <summary>
            /// Answers the entities the knob logic owns before falling back to MCPBase. The cancel
            /// entities are pulses. After knob 77 is pressed and released with no turn, one read
            /// returns 1 and later reads return 0. A read while the knob is still held returns 0
            /// and keeps the pulse armed.
            /// </summary>
            internal override int? getGlobalInput(GlobalEntityEnum entity)
            {
                if (entity == GlobalEntityEnum.ALT_SCALE)
                {
                    return bankAngleSelector;
                }
                if (entity == GlobalEntityEnum.CAPT_MINS_CANCEL_PULL)
                {
                    if (pushMinimumReset && !minimumsKnobPushed)
                    {
                        pushMinimumReset = false;
                        return 1;
                    }
                    return 0;
                }
                if (entity == GlobalEntityEnum.CAPT_MINS_CANCEL_OUT)
                {
                    if (pushBaroStd && !baroKnobPushed)
                    {
                        pushBaroStd = false;
                        return 1;
                    }
                    return 0;
                }
                // Inverted: baroInch true reads 0 and false reads 1; CAPT_VOR1_BEARING uses the
                // same rule with minimumsRadio.
                if (entity == GlobalEntityEnum.CAPT_MINIMUMS)
                {
                    return baroInch ? 0 : 1;
                }
                if (entity == GlobalEntityEnum.CAPT_VOR1_BEARING)
                {
                    return minimumsRadio ? 0 : 1;
                }
                return base.getGlobalInput(entity);
            }
            /// <summary>
            /// Pin 11 never reaches MCPBase: a press shows the bank limit and a release restores
            /// the heading field. A knob-held turn is handled here and not passed on. Every other
            /// event goes to MCPBase, including the knob presses themselves.
            /// </summary>
            public override void inputCallback(int switchNumber, int direction)
            {
                rawSwitchStates[switchNumber] = direction;
                if (switchNumber == 11)
                {
                    if (direction == 1)
                    {
                        setBankLimitDisplay();
                    }
                    else
                    {
                        setGlobalOutput(GlobalEntityEnum.HEADING_COLOR, headingBackup);
                    }
                    return;
                }
                if (switchNumber == 77)
                {
                    if (direction == 1)
                    {
                        pushMinimumReset = true;
                    }
                }
                else if (switchNumber == 78)
                {
                    if (direction == 1)
                    {
                        pushBaroStd = true;
                    }
                }
                if (direction == 1)
                {
                    bool plus = encodersPlus.ContainsKey(switchNumber);
                    bool minus = encodersMinus.ContainsKey(switchNumber);
                    if (plus | minus)
                    {
                        GlobalEntityEnum entity = (plus ? encodersPlus : encodersMinus)[switchNumber];
                        if (entity == GlobalEntityEnum.ENC_SPD && headingKnobPushed)
                        {
                            // Steps through bankAngleIndices and stops at both ends. From selector
                            // 0 (index 3), a plus detent moves to index 4, which is selector 1,
                            // shown as "b30"; another plus detent stays there.
                            int bankAngleIdx = Array.IndexOf<int>(bankAngleIndices, bankAngleSelector);
                            bankAngleIdx += plus ? 1 : -1;
                            if (bankAngleIdx >= bankAngleIndices.Length)
                            {
                                bankAngleIdx = bankAngleIndices.Length - 1;
                            }
                            else if (bankAngleIdx < 0)
                            {
                                bankAngleIdx = 0;
                            }
                            bankAngleSelector = bankAngleIndices[bankAngleIdx];
                            setBankLimitDisplay();
                            return;
                        }
                        else if (entity == GlobalEntityEnum.CAPT_BARO_INCH && baroKnobPushed)
                        {
                            pushBaroStd = false;
                            // Only the direction matters, after the knob's reversal flag is
                            // applied; the turn also disarms the pulse.
                            int delta = (plus ? 1 : -1) * (rotaryReverse[9] ? -1 : 1);
                            baroInch = delta == -1;
                            return;
                        } else if (entity == GlobalEntityEnum.CAPT_BARO_HPA && minimumsKnobPushed) {
                            pushMinimumReset = false;
                            int delta = (plus ? 1 : -1) * (rotaryReverse[8] ? -1 : 1);
                            minimumsRadio = delta == -1;
                            return;
                        }
                    }
                }
                base.inputCallback(switchNumber, direction);
            }

            /// <summary>
            /// Writes "b" and two digits into the heading window at position 9; selector 2, for
            /// example, shows "b10".
            /// </summary>
            private void setBankLimitDisplay()
            {
                interfaceIT_7Segment_Display(session, String.Format("b{0:00}",new []{25,30,10,15,20}[bankAngleSelector]), 9);
            }

            /// <summary>
            /// Heading values are always stored but drawn only while the heading knob is up, so the
            /// bank-limit text stays visible while the knob is held.
            /// </summary>
            internal override void setGlobalOutput(GlobalEntityEnum entity, int value)
            {
                if (entity == GlobalEntityEnum.HEADING_COLOR)
                {
                    headingBackup = value;
                    if (!headingKnobPushed)
                    {
                        interfaceIT_7Segment_Display(session, (value == -1) ? "   " : String.Format("{0:000}", value), 9);
                    }
                }
                else
                {
                    base.setGlobalOutput(entity, value);
                }
            }

            
        }

        /// <summary>
        /// Single USB radio panel. The configured radio id picks which entities it shows and
        /// reports; until an id is set, it answers no reads.
        /// </summary>
        internal class Radio : FDSSpecificDevice, IRadio
        {
            internal RadioIDEnum? _radio;
            private GlobalEntityEnum activeId, standbyId, tfr, outerEncoder, innerEncoder;
            private bool inSetup,tfc;
            private int outerValue, innerValue;

            /// <summary>
            /// Sets the five entity ids for the six listed radio kinds; any other id is stored but
            /// leaves the previous entity ids in place.
            /// </summary>
            public RadioIDEnum? radio
            {
                get { return _radio; }
                set
                {
                    _radio = value;
                    if (value != null)
                    {
                        switch (value.Value)
                        {
                            case RadioIDEnum.GLA:
                                activeId = GlobalEntityEnum.GLA_RADIO_ACTIVE;
                                standbyId = GlobalEntityEnum.GLA_RADIO_STDBY;
                                tfr = GlobalEntityEnum.GLA_RADIO_TFR;
                                outerEncoder = GlobalEntityEnum.GLA_OUTER_ENCODER;
                                innerEncoder = GlobalEntityEnum.GLA_INNER_ENCODER;
                                break;
                            case RadioIDEnum.GLB:
                                activeId = GlobalEntityEnum.GLB_RADIO_ACTIVE;
                                standbyId = GlobalEntityEnum.GLB_RADIO_STDBY;
                                tfr = GlobalEntityEnum.GLB_RADIO_TFR;
                                outerEncoder = GlobalEntityEnum.GLB_OUTER_ENCODER;
                                innerEncoder = GlobalEntityEnum.GLB_INNER_ENCODER;
                                break;
                            case RadioIDEnum.FMA:
                                activeId = GlobalEntityEnum.FMA_RADIO_ACTIVE;
                                standbyId = GlobalEntityEnum.FMA_RADIO_STDBY;
                                tfr = GlobalEntityEnum.FMA_RADIO_TFR;
                                outerEncoder = GlobalEntityEnum.FMA_OUTER_ENCODER;
                                innerEncoder = GlobalEntityEnum.FMA_INNER_ENCODER;
                                break;
                            case RadioIDEnum.FMB:
                                activeId = GlobalEntityEnum.FMB_RADIO_ACTIVE;
                                standbyId = GlobalEntityEnum.FMB_RADIO_STDBY;
                                tfr = GlobalEntityEnum.FMB_RADIO_TFR;
                                outerEncoder = GlobalEntityEnum.FMB_OUTER_ENCODER;
                                innerEncoder = GlobalEntityEnum.FMB_INNER_ENCODER;
                                break;
                            case RadioIDEnum.GPS2:
                                activeId = GlobalEntityEnum.GPS2_RADIO_ACTIVE;
                                standbyId = GlobalEntityEnum.GPS2_RADIO_STDBY;
                                tfr = GlobalEntityEnum.GPS2_RADIO_TFR;
                                outerEncoder = GlobalEntityEnum.GPS2_OUTER_ENCODER;
                                innerEncoder = GlobalEntityEnum.GPS2_INNER_ENCODER;
                                break;
                            case RadioIDEnum.GPS3:
                                activeId = GlobalEntityEnum.GPS3_RADIO_ACTIVE;
                                standbyId = GlobalEntityEnum.GPS3_RADIO_STDBY;
                                tfr = GlobalEntityEnum.GPS3_RADIO_TFR;
                                outerEncoder = GlobalEntityEnum.GPS3_OUTER_ENCODER;
                                innerEncoder = GlobalEntityEnum.GPS3_INNER_ENCODER;
                                break;
                        }
                    }
                }
            }


            public RadioTypeEnum radioType
            {
                get { return RadioTypeEnum.Generic; }
            }


            public bool? mcomCaptain { get; set; }

            string IRadio.serial
            {
                get { return serial; }
            }

            /// <summary>
            /// Reads the radio id from the config element for this serial; a name that is not a
            /// RadioIDEnum member makes Enum.Parse throw.
            /// </summary>
            internal Radio(BoardCaps caps, String serial, int session)
                : base(caps, serial, session)
            {

                interfaceIT_7Segment_Enable(session, true);
                XElement config = readConfig();
                if (config != null)
                {
                    var radioXml = config.Element("radio");
                    if (radioXml != null)
                    {
                        radio = (RadioIDEnum)Enum.Parse(typeof(RadioIDEnum), radioXml.Value);
                    }
                }
            }

            #region IRadio Members

            /// <summary>
            /// Entering setup shows "RADIO" and the id padded to five characters, and it makes
            /// setGlobalOutput() ignore frequencies. Leaving setup does not redraw, so the next
            /// frequency write replaces that text.
            /// </summary>
            public void setupMode(bool mode, int id)
            {
                inSetup = mode;
                if (mode)
                {
                    writeActive("RADIO");
                    writeStandby(id.ToString().PadRight(5));
                }
            }

            #endregion

            /// <summary>
            /// Pin 1 is the held state of the transfer switch. Pins 29 to 32 count presses only: 29
            /// and 30 for the inner knob, 31 and 32 for the outer, each down then up.
            /// </summary>
            public override void inputCallback(int switchNumber, int direction)
            {
                switch (switchNumber)
                {
                    case 1:
                        tfc = direction == 1;
                        break;
                    case 29:
                        if (direction != 0)
                        {
                            innerValue--;
                        }
                        break;
                    case 30:
                        if (direction != 0)
                        {
                            innerValue++;
                        }
                        break;
                    case 31:
                        if (direction != 0)
                        {
                            outerValue--;
                        }
                        break;
                    case 32:
                        if (direction != 0)
                        {
                            outerValue++;
                        }
                        break;
                }
            }


            /// <summary>
            /// Frequencies go to the active or standby field, padded to six characters; a -1 value
            /// becomes six spaces.
            /// </summary>
            internal override void setGlobalOutput(GlobalEntityEnum entity, int value)
            {
                if (inSetup)
                {
                    return;
                }
                if (entity != standbyId && entity != activeId)
                {
                    return;
                }
                String text = formatRadio(radio.Value, value).PadLeft(6);
                if (entity == activeId)
                {
                    writeActive(text);
                }
                else
                {
                    writeStandby(text);
                }
            }

            /// <summary>
            /// Knob counts are returned and set back to zero; the transfer switch reports its
            /// current held state.
            /// </summary>
            internal override int? getGlobalInput(GlobalEntityEnum entity)
            {
                if (!radio.HasValue)
                {
                    return null;
                }
                if (entity == tfr)
                {
                    return tfc ? 1 : 0;
                }
                if (entity == innerEncoder)
                {
                    int ret = innerValue;
                    innerValue = 0;
                    return ret;
                }
                if (entity == outerEncoder)
                {
                    int ret = outerValue;
                    outerValue = 0;
                    return ret;
                }
                return null;
            }


            /// <summary>
            /// The active field starts at the first digit and the standby field five digits later.
            /// </summary>
            private void writeActive(string text)
            {
                interfaceIT_7Segment_Display(session, text, capabilities.n7SegmentFirst);
            }
            private void writeStandby(string text)
            {
                interfaceIT_7Segment_Display(session, text, capabilities.n7SegmentFirst + 5);
            }
        }

        /// <summary>
        /// USB transponder panel. Digit buttons build a four-digit code that shows while it is
        /// typed, and selector switches set TCAS and source positions. Otherwise the panel shows
        /// the last value the host sent.
        /// </summary>
        internal class XPDR : FDSSpecificDevice
        {
            bool editing;
            private string code;
            int _backendValue;
            private int tcasSetting, transponderSetting;
            private bool ident;

            /// <summary>
            /// Every assignment through this property redraws the display.
            /// </summary>
            private int backendValue
            {
                get
                {
                    return _backendValue;
                }
                set
                {
                    _backendValue = value;
                    updateDisplay();
                }
            }

            internal XPDR(BoardCaps caps, String serial, int session)
                : base(caps, serial, session)
            {
                interfaceIT_7Segment_Enable(session, true);
            }

            /// <summary>
            /// -1 blanks the four digits at position 2. While editing, the partial code shows
            /// left-aligned, such as "12  ". Otherwise the value shows with four digits, so 7
            /// becomes "0007".
            /// </summary>
            private void updateDisplay()
            {
                String res = backendValue == -1 ? "".PadLeft(4) : (editing ? code.ToString().PadRight(4) : String.Format("{0:0000}", backendValue));
                interfaceIT_7Segment_Display(session, res, 2);
            }

            /// <summary>
            /// XPDR1_VALUE stores the host's code and redraws, which still shows the partial code
            /// during typing. Panel-light dimming turns the backlight on for any nonzero value.
            /// </summary>
            internal override void setGlobalOutput(GlobalEntityEnum entity, int value)
            {
                if (entity == GlobalEntityEnum.XPDR1_VALUE)
                {
                    backendValue = (int)value;
                }
                if (entity == GlobalEntityEnum.CG_PANEL_LIGHT_DIM) {
                    setBackLight(value != 0);
                }
            }

            /// <summary>
            /// Nine backlight LEDs, starting at nLEDFirst.
            /// </summary>
            private void setBackLight(bool enable)
            {
                for (int c = 0; c < 9; c++)
                {
                    interfaceIT_LED_Set(session, c + capabilities.nLEDFirst, enable);
                }
            }


            /// <summary>
            /// Maps switch positions to host values. For CTRL_PANEL_XPDR_CODE, tcasSetting 3 gives
            /// 1, 4 gives 2 and anything else 0. For CTRL_PANEL_XPDR_SELECTOR, 0 gives 0, 1 gives 3
            /// and anything else 4. For XPDR_SOURCE_SELECTOR, transponderSetting 0 gives 1, 1 gives
            /// 0 and anything else 2. The code is reported with -1 and 0 both read as 0.
            /// </summary>
            internal override int? getGlobalInput(GlobalEntityEnum entity)
            {
                if (entity == GlobalEntityEnum.CTRL_PANEL_XPDR_CODE)
                {
                    return tcasSetting == 3 ? 1 : (tcasSetting == 4 ? 2 : 0);
                }
                if (entity == GlobalEntityEnum.CTRL_PANEL_XPDR_SELECTOR)
                {
                    return tcasSetting == 0 ? 0 : (tcasSetting == 1 ? 3 : 4);
                }
                if (entity == GlobalEntityEnum.CTRL_PANEL_XPDR_IDENT_LVR)
                {
                    return ident ? 1 : 0;
                }
                if (entity == GlobalEntityEnum.XPDR_SOURCE_SELECTOR)
                {
                    return transponderSetting == 0 ? 1 : (transponderSetting == 1 ? 0 : 2);
                }
                if (entity == GlobalEntityEnum.BACKEND_SCOUTBOARD_XPDR_VALUE)
                {
                    
                    return backendValue > 0 ? backendValue : 0;
                }
                return null;
            }

            /// <summary>
            /// Appends one digit. The fourth digit ends editing and stores the number in the field
            /// directly, bypassing the setter, and the display is then redrawn once. Pressing 1, 2,
            /// 0, 0 gives 1200.
            /// </summary>
            private void edit(int number) {
                if (!editing) {
                    code = "";
                    editing = true;
                }
                code += number;
                if (code.Length >= 4)
                {
                    int.TryParse(code, out _backendValue);
                    editing = false;
                }
                updateDisplay();
            }

            /// <summary>
            /// Pin 12 follows the ident button both ways; every other pin acts on press only. Pins
            /// 1 to 8 type digits 0 to 7, and pin 11 cancels typing and shows the stored value
            /// again. Pins 17 to 21 set tcasSetting 0 to 4, and pins 22 to 24 set
            /// transponderSetting 0 to 2.
            /// </summary>
            public override void inputCallback(int switchNumber, int direction)
            {
                if (switchNumber == 12)
                {
                    ident = direction == 1;
                    return;
                }
                if (direction == 0)
                {
                    return;
                }
                switch (switchNumber)
                {
                    case 2:
                        edit(1);
                        break;
                    case 3:
                        edit(2);
                        break;
                    case 4:
                        edit(3);
                        break;
                    case 5:
                        edit(4);
                        break;
                    case 6:
                        edit(5);
                        break;
                    case 7:
                        edit(6);
                        break;
                    case 8:
                        edit(7);
                        break;
                    case 1:
                        edit(0);
                        break;
                    case 11:
                        editing = false;
                        updateDisplay();
                        break;
                    case 17:
                        tcasSetting = 0;
                        break;
                    case 18:
                        tcasSetting = 1;
                        break;
                    case 19:
                        tcasSetting = 2;
                        break;
                    case 20:
                        tcasSetting = 3;
                        break;
                    case 21:
                        tcasSetting = 4;
                        break;
                    case 22:
                        transponderSetting = 0;
                        break;
                    case 23:
                        transponderSetting = 1;
                        break;
                    case 24:
                        transponderSetting = 2;
                        break;

                }
            }
        }

        /// <summary>
        /// RMP-style radio panel whose entity ids depend on mcomCaptain: true picks the FR set,
        /// while false or unset picks FL. Reads and inputs are ignored until the flag is set.
        /// Values and display modes arrive separately and are drawn together.
        /// </summary>
        internal class JetMaxRadio : FDSSpecificDevice, IRadio
        {
            internal GlobalEntityEnum innerShaftId
            {
                get
                {
                    return mcomCaptain == true ? GlobalEntityEnum.INDICATED_MCDP_SIDE_FR : GlobalEntityEnum.INDICATED_MCDP_SIDE_FL;
                }
            }
            internal GlobalEntityEnum outerShaftId
            {
                get
                {
                    return mcomCaptain == true ? GlobalEntityEnum.MCDP_SIDE_FR : GlobalEntityEnum.MCDP_SIDE_FL;
                }
            }
            /// <summary>
            /// LED numbers handed to setLeds() for panel-light dimming; subclasses replace the
            /// list.
            /// </summary>
            protected int[] backlight;
            /// <summary>
            /// Detent counts since the last read; getGlobalInput() returns them and sets them back
            /// to zero.
            /// </summary>
            internal int innerShaft, outerShaft;
            private RMPDisplayMode standbyMode, activeMode;
            private int standbyValue, activeValue;
            internal Dictionary<GlobalEntityEnum, int> switchStates = new Dictionary<GlobalEntityEnum, int>();
            internal GlobalEntityEnum xfrId { get { return mcomCaptain == true ? GlobalEntityEnum.XFR_SW_FR : GlobalEntityEnum.XFR_SW_FL; } }
            internal GlobalEntityEnum offId { get { return mcomCaptain == true ? GlobalEntityEnum.COM_FR : GlobalEntityEnum.COM_FL; } }
            internal GlobalEntityEnum activeModeId { get { return mcomCaptain == true ? GlobalEntityEnum.DISPLAY_MODE_HIGH_ACTIVE_FR : GlobalEntityEnum.DISPLAY_MODE_HIGH_ACTIVE_FL; } }
            internal GlobalEntityEnum activeValId { get { return mcomCaptain == true ? GlobalEntityEnum.DISPLAY_VALUE_HIGH_ACTIVE_FR : GlobalEntityEnum.DISPLAY_VALUE_HIGH_ACTIVE_FL; } }
            internal GlobalEntityEnum standbyModeId { get { return mcomCaptain == true ? GlobalEntityEnum.DISPLAY_MODE_LOW_ACTIVE_FR : GlobalEntityEnum.DISPLAY_MODE_LOW_ACTIVE_FL; } }
            internal GlobalEntityEnum standbyValId { get { return mcomCaptain == true ? GlobalEntityEnum.DISPLAY_VALUE_LOW_ACTIVE_FR : GlobalEntityEnum.DISPLAY_VALUE_LOW_ACTIVE_FL; } }
            internal virtual GlobalEntityEnum ind0Id { get { return mcomCaptain == true ? GlobalEntityEnum.IND_LOW_3_5_FR : GlobalEntityEnum.IND_LOW_3_5_FL; } }
            internal virtual GlobalEntityEnum ind1Id { get { return mcomCaptain == true ? GlobalEntityEnum.IND_LOW_25_30_FR : GlobalEntityEnum.IND_LOW_25_30_FL; } }
            internal virtual GlobalEntityEnum ind2Id { get { return mcomCaptain == true ? GlobalEntityEnum.IND_LOW_118_136_FR : GlobalEntityEnum.IND_LOW_118_136_FL; } }
            internal virtual GlobalEntityEnum ind3Id { get { return mcomCaptain == true ? GlobalEntityEnum.LED_STATUS_ECAM1_FR : GlobalEntityEnum.LED_STATUS_ECAM1_FL; } }
            internal virtual GlobalEntityEnum ind4Id { get { return mcomCaptain == true ? GlobalEntityEnum.LED_STATUS_ECAM4_FR : GlobalEntityEnum.LED_STATUS_ECAM4_FL; } }
            internal virtual GlobalEntityEnum ind5Id { get { return mcomCaptain == true ? GlobalEntityEnum.LED_STATUS_ECAM5_FR : GlobalEntityEnum.LED_STATUS_ECAM5_FL; } }
            internal virtual GlobalEntityEnum ind6Id { get { return mcomCaptain == true ? GlobalEntityEnum.IND_HIGH_3_5_FR : GlobalEntityEnum.IND_HIGH_3_5_FL; } }
            internal virtual GlobalEntityEnum button1Id { get { return mcomCaptain == true ? GlobalEntityEnum.BUTTON_ONE_FR : GlobalEntityEnum.BUTTON_ONE_FL; } }
            internal virtual GlobalEntityEnum button2Id { get { return mcomCaptain == true ? GlobalEntityEnum.BUTTON_TWO_FR : GlobalEntityEnum.BUTTON_TWO_FL; } }
            internal virtual GlobalEntityEnum button3Id { get { return mcomCaptain == true ? GlobalEntityEnum.BUTTON_SEVEN_FR : GlobalEntityEnum.BUTTON_SEVEN_FL; } }
            internal virtual GlobalEntityEnum button4Id { get { return mcomCaptain == true ? GlobalEntityEnum.BUTTON_EIGHT_FR : GlobalEntityEnum.BUTTON_EIGHT_FL; } }
            internal virtual GlobalEntityEnum button5Id { get { return mcomCaptain == true ? GlobalEntityEnum.BUTTON_NINE_FR : GlobalEntityEnum.BUTTON_NINE_FL; } }
            /// <summary>
            /// The base returns the enum's default value, so pin 8 records under that value unless
            /// a subclass overrides this.
            /// </summary>
            internal virtual GlobalEntityEnum button6Id { get { return default(GlobalEntityEnum); } }

            public RadioIDEnum? radio { get; set; }

            public RadioTypeEnum radioType
            {
                get { return RadioTypeEnum.RMP; }
            }

            string IRadio.serial
            {
                get { return serial; }
            }

            /// <summary>
            /// Shaft counts are used up when read. Switch entities return their last direction, or
            /// null if the switch has not been pressed since the last setup change.
            /// </summary>
            internal override int? getGlobalInput(GlobalEntityEnum entity)
            {
                if (!mcomCaptain.HasValue)
                {
                    return null;
                }

                int? ret = null;
                if (entity == innerShaftId)
                {
                    ret = innerShaft;
                    innerShaft = 0;
                }
                else if (entity == outerShaftId)
                {
                    ret = outerShaft;
                    outerShaft = 0;
                }
                else
                {
                    if (switchStates.ContainsKey(entity))
                    {
                        ret = switchStates[entity];
                    }
                }

                return ret;
            }

            /// <summary>
            /// Each window's mode and value are stored separately, and a change to either redraws
            /// that window, so the host may send them in any order. Indicator entities go to
            /// setLeds() by their position, 0 to 6.
            /// </summary>
            internal override void setGlobalOutput(GlobalEntityEnum entity, int value)
            {
                if (entity == GlobalEntityEnum.CG_PANEL_LIGHT_DIM)
                {
                    foreach (int idx in backlight)
                    {
                        setLeds(idx, value == 1);
                    }
                }
                else if (entity == standbyModeId)
                {
                    standbyMode = (RMPDisplayMode)value;
                    updateStandby();
                }
                else if (entity == activeModeId)
                {
                    activeMode = (RMPDisplayMode)value;
                    updateActive();
                }
                else if (entity == standbyValId)
                {
                    standbyValue = value;
                    updateStandby();
                }
                else if (entity == activeValId)
                {
                    activeValue = value;
                    updateActive();
                }
                else if (entity == ind1Id)
                {
                    setLeds(1, value != 0);
                }
                else if (entity == ind2Id)
                {
                    setLeds(2, value != 0);
                }
                else if (entity == ind3Id)
                {
                    setLeds(3, value != 0);
                }
                else if (entity == ind4Id)
                {
                    setLeds(4, value != 0);
                }
                else if (entity == ind5Id)
                {
                    setLeds(5, value != 0);
                }
                else if (entity == ind6Id)
                {
                    setLeds(6, value != 0);
                }
                else if (entity == ind0Id)
                {
                    setLeds(0, value != 0);
                }
            }
            /// <summary>
            /// In setup, the active window shows " RADIO"; otherwise it shows the stored mode and
            /// value.
            /// </summary>
            private void updateActive()
            {
                if (inSetup)
                {
                    writeActive(" RADIO");
                }
                else
                {
                    writeRMP(activeMode, activeValue, true);
                }
            }

            /// <summary>
            /// In setup, the standby window shows the radio id right-aligned in six characters;
            /// otherwise it shows the stored mode and value.
            /// </summary>
            private void updateStandby()
            {
                if (inSetup)
                {
                    writeStandby(radioId.ToString().PadLeft(6));
                }
                else
                {
                    writeRMP(standbyMode, standbyValue, false);
                }
            }

            /// <summary>
            /// Formats one window by mode. HF 11830 gives "118.300", ADF 3455 gives "345.5", NAV
            /// 108500 gives "108.500", Sense 12 gives "SEN012", and Off gives six spaces.
            /// writeActive() and writeStandby() then pad the text to six characters.
            /// </summary>
            private void writeRMP(RMPDisplayMode RMPDisplayMode, int data, bool active)
            {
                String text = "";
                switch (RMPDisplayMode)
                {
                    case RMPDisplayMode.Off:
                        text = "".PadLeft(6);
                        break;
                    case RMPDisplayMode.Sense:
                        text = "SEN" + String.Format("{0:000}", data);
                        break;
                    case RMPDisplayMode.HF:
                        text = (data / 100.0).ToString("000.000", CultureInfo.InvariantCulture);
                        break;
                    case RMPDisplayMode.ADF:
                        text = (data / 10).ToString("000") + "." + data % 10;
                        break;
                    case RMPDisplayMode.NAV:
                        text = (data / 1000) + "." + String.Format("{0:000}", data % 1000);
                        break;
                    case RMPDisplayMode.Data:
                        text = " DATA ";
                        break;
                }
                if (active)
                {
                    writeActive(text);
                }
                else
                {
                    writeStandby(text);
                }
            }
            /// <summary>
            /// Last requested state of each indicator 1 to 5; setLeds() rebuilds the dataline code
            /// from it.
            /// </summary>
            private Dictionary<int, bool> ledState = new Dictionary<int, bool>();
            internal virtual void setLeds(int led, bool on)
            {
                if (led < 1 || led > 5)
                {
                    return;
                }
                int? activeMode = null;

                ledState[led] = on;

                foreach (KeyValuePair<int, bool> ledProps in ledState)
                {
                    if (ledProps.Value)
                    {
                        activeMode = ledProps.Key;
                        break;
                    }
                }
                bool[] states = new bool[3];
                if (activeMode.HasValue) {
                    switch (activeMode.Value) {
                        case 1: states[0] = true;  break;
                        case 2: states[1] = true; break;
                        case 3: states[0] = states[1] = true; break;
                        case 4: states[2] = true; break;
                        case 5: states[0] = states[2] = true; break;
                    }
                }
               
                    for (int c = 0; c < 3; c++)
                    {
                        interfaceIT_Dataline_Set(session, c + 9, !states[c]);
                    }
                    
                
            }


            /// <summary>
            /// Enables the datalines and digits, then reads the captain flag from the config. A
            /// value that is not a boolean is skipped and leaves the flag unset.
            /// </summary>
            public JetMaxRadio(BoardCaps caps, String serial, int session) : base(caps, serial, session)
            {

                interfaceIT_Dataline_Enable(session, true);
                interfaceIT_7Segment_Enable(session, true);
                backlight = new[] { 105, 106, 107, 108, 109, 110, 111, 112 };

                XElement config = readConfig();
                if (config != null)
                {
                    var captainXml = config.Element("captain");
                    if (captainXml != null)
                    {
                        bool captain;
                        if (Boolean.TryParse(captainXml.Value, out captain))
                        {
                            mcomCaptain = captain;
                        }
                    }
                }
            }

            /// <summary>
            /// The active window is at n7SegmentFirst and the standby window six digits later, each
            /// right-aligned in six characters.
            /// </summary>
            private void writeActive(String text)
            {
                interfaceIT_7Segment_Display(session, text.PadLeft(6), capabilities.n7SegmentFirst);
            }
            private void writeStandby(String text)
            {
                interfaceIT_7Segment_Display(session, text.PadLeft(6), capabilities.n7SegmentFirst + 6);
            }



            #region IMcom Members


            /// <summary>
            /// Clears the recorded switch states, so presses made during setup are not reported
            /// later, then redraws both windows for the new mode.
            /// </summary>
            public void setupMode(bool enable, int id)
            {
                switchStates.Clear();
                inSetup = enable;
                radioId = id;
                updateActive();
                updateStandby();
            }
            private bool inSetup;
            private int radioId;
            #endregion

            #region IMcom Members

            public bool? mcomCaptain { get; set; }

            #endregion

            /// <summary>
            /// Pins 1 to 8 record switch states under the side-specific ids. Pins 9 to 12 count
            /// presses for the inner shaft (9 down, 10 up) and the outer shaft (11 down, 12 up).
            /// Nothing is recorded until mcomCaptain is set.
            /// </summary>
            public override void inputCallback(int switchNumber, int direction)
            {
                if (!mcomCaptain.HasValue) {
                    return;
                }
                switch (switchNumber)
                {
                    case 1:
                        switchStates[xfrId] = direction;
                        break;
                    case 2:
                        switchStates[offId] = direction;
                        break;
                    case 3:
                        switchStates[button1Id] = direction;
                        break;
                    case 4:
                        switchStates[button2Id] = direction;
                        break;
                    case 5:
                        switchStates[button3Id] = direction;
                        break;
                    case 6:
                        switchStates[button4Id] = direction;
                        break;
                    case 7:
                        switchStates[button5Id] = direction;
                        break;
                    case 8:
                        switchStates[button6Id] = direction;
                        break;
                    case 9:
                    if (direction == 1)
                    {
                            innerShaft--;
                    }
                        break;
                    case 10:
                        if (direction == 1)
                        {
                            innerShaft++;
                        }
                        break;

                    case 11:
                        if (direction == 1)
                        {
                            outerShaft--;
                        }
                        break;
                    case 12:
                        if (direction == 1)
                        {
                            outerShaft++;
                        }
                        break;
                }
            }

        }

        /// <summary>
        /// Variant with separate indicator LEDs and with its shafts on pins 13 to 16. The base
        /// constructor runs first, and its backlight list is replaced here.
        /// </summary>
        internal class MCOM : JetMaxRadio
        {

            internal MCOM(BoardCaps caps, String serial, int session)
                : base(caps, serial, session)
            {
                interfaceIT_7Segment_Enable(session, true);
                // Range(7, 17) gives the 17 numbers 7 to 23.
                backlight = Enumerable.Range(7, 17).ToArray();
            }
            /// <summary>
            /// Compared with the base, the overridden ids differ for indicators 3 to 5, and buttons
            /// 3 to 6 map to THREE to SIX instead of SEVEN, EIGHT, NINE and the default value.
            /// </summary>
            internal override GlobalEntityEnum ind0Id
            {
                get
                {
                    return mcomCaptain == true ? GlobalEntityEnum.IND_LOW_3_5_FR : GlobalEntityEnum.IND_LOW_3_5_FL;
                }
            }
            internal override GlobalEntityEnum ind1Id
            {
                get
                {
                    return mcomCaptain == true ? GlobalEntityEnum.IND_LOW_25_30_FR : GlobalEntityEnum.IND_LOW_25_30_FL; 
                }
            }
            internal override GlobalEntityEnum ind2Id {
                get
                {
                    return mcomCaptain == true ? GlobalEntityEnum.IND_LOW_118_136_FR : GlobalEntityEnum.IND_LOW_118_136_FL;
                }
            }
            internal override GlobalEntityEnum ind3Id
            {
                get
                {
                    return mcomCaptain == true ? GlobalEntityEnum.IND_LOW_108_112_FR : GlobalEntityEnum.IND_LOW_108_112_FL;
                }
            }
            internal override GlobalEntityEnum ind4Id
            {
                get
                {
                    return mcomCaptain == true ? GlobalEntityEnum.IND_HIGH_118_136_FR : GlobalEntityEnum.IND_HIGH_118_136_FL;
                }
            }
            internal override GlobalEntityEnum ind5Id
            {
                get
                {
                    return mcomCaptain == true ? GlobalEntityEnum.IND_HIGH_25_30_FR : GlobalEntityEnum.IND_HIGH_25_30_FL;
                }
            }
            internal override GlobalEntityEnum ind6Id
            {
                get
                {
                return mcomCaptain == true ? GlobalEntityEnum.IND_HIGH_3_5_FR : GlobalEntityEnum.IND_HIGH_3_5_FL;
                }
            }
            internal override GlobalEntityEnum button1Id
            {
                get
                {
                    return mcomCaptain == true ? GlobalEntityEnum.BUTTON_ONE_FR : GlobalEntityEnum.BUTTON_ONE_FL;
                }
            }
            internal override GlobalEntityEnum button2Id
            {
                get
                {
                    return mcomCaptain == true ? GlobalEntityEnum.BUTTON_TWO_FR : GlobalEntityEnum.BUTTON_TWO_FL;
                }
            }
            internal override GlobalEntityEnum button3Id
            {
                get
                {
                    return mcomCaptain == true ? GlobalEntityEnum.BUTTON_THREE_FR : GlobalEntityEnum.BUTTON_THREE_FL;
                }
            }
            internal override GlobalEntityEnum button4Id
            {
                get 
                {
                    return mcomCaptain == true ? GlobalEntityEnum.BUTTON_FOUR_FR : GlobalEntityEnum.BUTTON_FOUR_FL;
                }
            }
            internal override GlobalEntityEnum button5Id
            {
                get
                {
                    return mcomCaptain == true ? GlobalEntityEnum.BUTTON_FIVE_FR : GlobalEntityEnum.BUTTON_FIVE_FL;
                }
            }
            internal override GlobalEntityEnum button6Id
            {
                get
                {
                    return mcomCaptain == true ? GlobalEntityEnum.BUTTON_SIX_FR : GlobalEntityEnum.BUTTON_SIX_FL;
                }
            }



            public override void inputCallback(int switchNumber, int direction)
            {
                if (!mcomCaptain.HasValue)
                {
                    return;
                }
                switch (switchNumber)
                {
                    case 1:
                        switchStates[xfrId] = direction;
                break;
                    case 2:
                        switchStates[offId] = direction;
         break;
                    case 3:
                        switchStates[button1Id] = direction;
                break;
                    case 4:
                        switchStates[button2Id] = direction;
         break;
                    case 5:
                        switchStates[button3Id] = direction;
         break;
                    case 6:
                        switchStates[button4Id] = direction;
                    break;
                    case 7:
                        switchStates[button5Id] = direction;
         break;
                    case 8:
                         switchStates[button6Id] = direction;
         break;
                    case 13:
                        if (direction == 1)
                        {
                            innerShaft--;
                        }
                        break;

                    case 14:
                        if (direction == 1)
                        {
                            innerShaft++;
                        }
                        break;

                    case 15:
                        if (direction == 1)
                        {
                            outerShaft--;
                        }
                        break;
                    case 16:
                        if (direction == 1)
                        {
                            outerShaft++;
                        }
                        break;
                }
            }

            /// <summary>
            /// Sets one LED per indicator at led + nLEDFirst, so indicators 0 and 6 and the
            /// backlight numbers also reach the hardware.
            /// </summary>
            internal override void setLeds(int led, bool enabled)
            {
                interfaceIT_LED_Set(session, led + capabilities.nLEDFirst, enabled);
            }
        }

        #region EthernetDevices
        /// <summary>
        /// Represents one network module at one IP address, found by discovery. Its background
        /// thread keeps a TCP connection to port 10346 and reads "key=value" lines that create and
        /// feed sub-board devices. Outgoing lines are queued by write() and sent by process(), one
        /// per call. The static list keeps every module discovered so far.
        /// </summary>
        private class EthernetModule
        {
            private static List<EthernetModule> devices = new List<EthernetModule>();
            private String name, mac;
            private IPAddress address;
         /// <summary>
         /// The handler thread creates client and writer; write() treats a null writer as no
         /// connection.
         /// </summary>
         private TcpClient client;
         private Thread thread;
         private StreamWriter writer;
            /// <summary>
            /// subboards maps a sub-board number to its device and boardIndex maps a serial to the
            /// same device. BOARD lines fill both, and a dropped connection clears both.
            /// </summary>
            internal Dictionary<int,EthernetDevice> subboards = new Dictionary<int,EthernetDevice>();
            private Dictionary<String, EthernetDevice> boardIndex = new Dictionary<string, EthernetDevice>();
            /// <summary>
            /// Lines waiting to be sent; every access locks on the queue itself.
            /// </summary>
            private Queue<String> output = new Queue<string>();

            /// <summary>
            /// Takes a snapshot of all modules' sub-board devices under the list lock, so callers
            /// can iterate without holding that lock.
            /// </summary>
            internal static IEnumerable<EthernetDevice> allDevices()
            {
                lock (devices)
                {
                    return devices.SelectMany(d => d.subboards.Values).ToList();
                }
            }

            /// <summary>
            /// Searches each module's serial index in discovery order and returns the first match,
            /// or null.
            /// </summary>
            private static EthernetDevice findDevice(String serial)
            {
                lock (devices)
                {
                    foreach (EthernetModule module in devices)
                    {
                        EthernetDevice d = module.getDevice(serial);
                        if (d != null)
                        {
                            return d;
                        }
                    }
                }
                return null;
            }

            private EthernetDevice getDevice(String serial)
            {
                if (!boardIndex.ContainsKey(serial)) {
                    return null;
                }
                return boardIndex[serial];
            }

            /// <summary>
            /// Next time process() queues an empty keep-alive line, at most every 2 s.
            /// </summary>
            private DateTime keepAlive = DateTime.Now;
            /// <summary>
            /// Creates a module for an address not seen before. The check and the add run under the
            /// same lock, so two replies from one address cannot both create a module.
            /// </summary>
            internal static void discover(IPAddress address, String id)
            {
                lock (devices)
                {
                    if (devices.Any(d=>d.address.Equals(address)))
                    {
                        return;
                    }
                    new EthernetModule(address, id);
                }
            }

            /// <summary>
            /// Parses the name and mac from the discovery reply, registers the module in the list,
            /// then starts a background thread, which does not keep the process alive.
            /// </summary>
            internal EthernetModule(IPAddress address, String content) {
                setContent(content);
                this.address = address;
                lock (devices)
                {
                    devices.Add(this);
                }
                thread = new Thread(handler);
                thread.IsBackground = true;
                thread.Start();
            }

            /// <summary>
            /// Queues the keep-alive when it is due, then sends the oldest queued line, if any.
            /// Only one line goes per call, so the keep-alive takes its turn in the queue like any
            /// other line. Send errors are swallowed and that line is lost.
            /// </summary>
            internal void process()
            {
                String line = null;
                if (DateTime.Now.CompareTo(keepAlive) > 0)
                {
                    keepAlive = DateTime.Now.AddSeconds(2);
                    write("");
                }
                lock (output)
                {
                    if (output.Count == 0)
                    {
                        return;
                    }
                    line = output.Dequeue();
                }
                try
                {
                    writer.WriteLine(line);
                }
                catch
                {
                }
            }

            /// <summary>
            /// Writes out every remaining queued line at once.
            /// </summary>
            internal void close()
            {
                lock (output)
                {
                    while (output.Count > 0)
                    {
                        try
                        {
                            writer.WriteLine(output.Dequeue());
                        }
                        catch
                        {
                        }
                    }
                }
            }

            /// <summary>
            /// Reconnect loop. When not connected, it connects with TCP keep-alive and loops again.
            /// The next pass sets connectedBefore and reads one line, splitting at the first '=',
            /// so a value may itself contain '='. Any exception is logged, including a failed
            /// connect or a closed stream. After a live connection the sub-boards are dropped and
            /// the host is notified, and in every case the thread waits 5 s before trying again.
            /// </summary>
            private void handler()
            {
                StreamReader reader = null;
                bool connectedBefore = false;
                while (true)
                {
                    try
                    {
                        if (client == null || !client.Connected)
                        {
                            client = new TcpClient();
                            client.Connect(new IPEndPoint(address, 10346));
                            client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
                            reader = new StreamReader(client.GetStream());
                            writer = new StreamWriter(client.GetStream());
                            writer.AutoFlush = true;
                            continue;
                        }
                        else
                        {
                            connectedBefore = true;
                        }
                        if (reader != null)
                        {
                            String message = reader.ReadLine();
                            string[] data = message.Split(new[] { '=' }, 2);
                            handleInput(data[0], data.Length == 1 ? null : data[1]);
                        }
                    }
                    catch (Exception e)
                    {
                        Log.log("FDS Ethernet connector", e);
                        if (connectedBefore)
                        {
                            subboards.Clear();
                            boardIndex.Clear();
                            client.Close();
                            instance.reporter.notifyHardwareChanged();

                        }
                        connectedBefore = false;
                        reader = null;
                        writer = null;
                        Thread.Sleep(5000);
                    }
                }
            }

            /// <summary>
            /// Queues a line for process(). Nothing is queued while there is no connection, so
            /// outputs set during a reconnect are not sent.
            /// </summary>
            internal void write(String data)
            {
                try
                {
                    if (writer == null)
                    {
                        return;
                    }
                    Console.WriteLine(data);
                    lock (output)
                    {
                        output.Enqueue(data);
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// Three keys are understood. "B&lt;n&gt;" passes the value to sub-board n, and
            /// "CONFIG" takes "&lt;n&gt;:&lt;config&gt;" and hands config to doConfig(). "BOARD"
            /// takes "&lt;n&gt;:&lt;product&gt;" and creates a device once per sub-board, with the
            /// module's mac, a dash and n in two digits as its serial, so sub-board 3 ends in
            /// "-03". Other keys are ignored.
            /// </summary>
            private void handleInput(String key, String value)
            {
                int subboard;
                if (key.StartsWith("B") && Int32.TryParse(key.Substring(1), out subboard))
                {
                    if (subboards.ContainsKey(subboard))
                    {
                        subboards[subboard].process(value);
                    }
                    return;
                }
                if (key == "CONFIG")
                {
                    var entr = value.Split(new[] { ':' }, 2);
                    int subBoard = Int32.Parse(entr[0]);
                    String config = entr[1];
                    if (subboards.ContainsKey(subBoard))
                    {
                        subboards[subBoard].doConfig(config);
                    }
                    return;
                }
                if (key == "BOARD")
                {
                    var entr = value.Split(new char[] { ':' });
                    int subBoard = Int32.Parse(entr[0]);
                    String product = entr[1];
                    if (!subboards.ContainsKey(subBoard))
                    {
                        String serial = mac + "-" + String.Format("{0:00}", subBoard);
                        subboards[subBoard] = boardIndex[serial] = EthernetDevice.create(product, subBoard, serial, this);
                        instance.reporter.notifyHardwareChanged();
                    }
                    return;
                }
            }

            /// <summary>
            /// The first line of the reply is the name and the second the mac; a shorter reply
            /// leaves the missing ones null.
            /// </summary>
            internal void setContent(String content)
            {
                try
                {
                    StringReader sr = new StringReader(content);
                    this.name = sr.ReadLine();
                    this.mac = sr.ReadLine();
                    
                }
                catch
                {
                }
            }

            /// <summary>
            /// Runs one send step for each discovered module.
            /// </summary>
            internal static void processAll()
            {
                devices.ForEach(d => d.process());
            }

            internal static void closeAll()
            {
                devices.ForEach(d => d.close());
            }
        }

        /// <summary>
        /// Base for devices on a network sub-board. Incoming "SW" and "EN" messages update a state
        /// map through switchMapping and encoderMapping. Outputs become "B&lt;n&gt;:LED:…" and
        /// "B&lt;n&gt;:7SEGMENT:…" lines queued on the owning module, and subclasses fill the maps
        /// and add display logic.
        /// </summary>
        private class EthernetDevice
        {
            internal String serial;
            internal int subBoard;
            internal EthernetModule owner;
            public String name { get; private set; }

            internal System.Collections.Generic.Dictionary<int, GlobalEntityEnum> switchMapping;
            internal System.Collections.Generic.Dictionary<int, GlobalEntityEnum> encoderMapping;
            internal System.Collections.Generic.Dictionary<GlobalEntityEnum, int> outputMapping;
            private System.Collections.Generic.Dictionary<GlobalEntityEnum, int> state = new Dictionary<GlobalEntityEnum, int>();
            internal List<int> backlight;
            /// <summary>
            /// Taken from CONFIG lines; close() uses them to blank or turn off everything the
            /// sub-board reported.
            /// </summary>
            private int? segmentsStart, segmentsCount;
            private int? ledStart, ledCount;

            /// <summary>
            /// The display name combines the product label, the sub-board number and the serial.
            /// </summary>
            internal EthernetDevice(String name, String serial, int subBoard, EthernetModule owner)
            {
                this.name = name + " on port " + subBoard + " of " + serial;
                this.serial = serial;
                this.subBoard = subBoard;
                this.owner = owner;
            }

            internal XElement readConfig()
            {
                return FDS.getConfig(serial);
            }

            /// <summary>
            /// Builds a line such as "B2:7SEGMENT:1:118.30" for sub-board 2, display 1.
            /// </summary>
            protected void write7Seg(int display, String value)
            {
                owner.write("B" + subBoard + ":7SEGMENT:" + display + ":" + value);
            }
            protected void writeLed(int led, bool on)
            {
                owner.write("B" + subBoard + ":LED:" + led + (on ? ":ON" : ":OFF"));

            }

            /// <summary>
            /// A mapped indicator lights for any nonzero value, while backlight LEDs light for
            /// exactly 1 only.
            /// </summary>
            internal virtual void setGlobalOutput(GlobalEntityEnum entity, int value)
            {
                if (outputMapping != null && outputMapping.ContainsKey(entity))
                {
                    writeLed(outputMapping[entity], value != 0);
                }
                if (entity == GlobalEntityEnum.CG_PANEL_LIGHT_DIM && backlight != null)
                {
                    foreach (int led in backlight)
                    {
                        writeLed(led, value == 1);
                    }
                }
            }

            /// <summary>
            /// Returns the last value for a mapped entity. Encoder entities are set back to 0 after
            /// the read; switch entities keep their state.
            /// </summary>
            internal virtual int? getGlobalInput(GlobalEntityEnum entity) {
                if (state.ContainsKey(entity))
                {
                    int ret = state[entity];
                    if (encoderMapping.Values.Contains(entity)) {
                        state[entity] = 0;
                    }
                    return ret;
                }
                return null;
            }

            /// <summary>
            /// Blanks the reported digit range and turns off the reported LED range, but only for
            /// ranges a CONFIG line has set.
            /// </summary>
            internal virtual void close()
            {
                if (segmentsStart.HasValue && segmentsCount.HasValue)
                {
                    write7Seg(segmentsStart.Value, "".PadLeft(segmentsCount.Value));
                }
                if (ledStart.HasValue && ledCount.HasValue)
                {
                    for (int c = 0; c < ledCount.Value; c++)
                    {
                        writeLed(ledStart.Value+c, false);
                    }
                }

            }
            /// <summary>
            /// Splits the text at ':' and, for "7 SEGMENT" and "LED" entries, keeps field 2 as the
            /// start and field 6 as the count. A field that is not a number leaves the earlier
            /// value.
            /// </summary>
            internal void doConfig(String config)
            {
                String[] split = config.Split(':');
                int tmp;
                switch (split[0])
                {
                    case "7 SEGMENT":
                        if (Int32.TryParse(split[2], out tmp))
                        {
                            segmentsStart = tmp;
                        }
                        if (Int32.TryParse(split[6], out tmp))
                        {
                            segmentsCount = tmp;
                        }
                        break;
                    case "LED":
                        if (Int32.TryParse(split[2], out tmp))
                        {
                            ledStart = tmp;
                        }
                        if (Int32.TryParse(split[6], out tmp))
                        {
                            ledCount = tmp;
                        }
                        break;
                }
            }

            protected virtual void processSwitch(int number, bool pushed)
            {

            }

            /// <summary>
            /// Picks the device class by product code; unknown codes return null.
            /// </summary>
            internal static EthernetDevice create(String product, int subBoard, String serial, EthernetModule owner)
            {
                switch (product)
                {
                    case "5001":
                    case "5004":
                    case "5005":
                    case "5006":
                    case "5007":
                        return new SingleRadio(serial, subBoard, owner);
                    case "5002":
                        return new EthernetMCOM(serial, subBoard, owner);
                    case "5003":
                        return new EthernetXPDR(serial, subBoard, owner);
                }
                return null;
            }

            /// <summary>
            /// Expects "TYPE:number:value". "SW:5:ON" stores 1 under switchMapping[5] (any other
            /// value stores 0) and always calls processSwitch(). "EN:1:W" adds 1 to the count for
            /// encoderMapping[1], and any other direction subtracts 1. Malformed lines are dropped.
            /// </summary>
            internal virtual void process(String message) {
                String[] splitMessage = message.Split(new Char[] { ':' });
                if (splitMessage.Length != 3) return;
                int pinOrEncoder;
                if (!Int32.TryParse(splitMessage[1], out pinOrEncoder)) return;
                switch (splitMessage[0])
                {
                    case "SW":
                        bool pushed = splitMessage[2] == "ON";
                        if (switchMapping != null && switchMapping.ContainsKey(pinOrEncoder))
                        {
                            state[switchMapping[pinOrEncoder]] = pushed ? 1 : 0;
                        }
                        processSwitch(pinOrEncoder, pushed);
                        break;
                    case "EN":
                        if (encoderMapping != null && encoderMapping.ContainsKey(pinOrEncoder))
                        {
                            GlobalEntityEnum glob = encoderMapping[pinOrEncoder];
                            if (!state.ContainsKey(glob))
                            {
                                state[glob] = 0;
                            }
                            state[glob] += (splitMessage[2] == "W" ? 1 : -1);
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Network version of the single radio. It uses the same radio-id binding as Radio, with
        /// the transfer switch on pin 1 and the inner and outer encoders on 1 and 2, all routed
        /// through the base state map.
        /// </summary>
        private class SingleRadio : EthernetDevice, IRadio
        {
            private GlobalEntityEnum activeId, standbyId, tfr, outerEncoder, innerEncoder;
            private bool inSetup;

            internal RadioIDEnum? _radio = null;

            internal SingleRadio(String serial, int subBoard, EthernetModule owner)
                : base("Single radio", serial, subBoard, owner)
            {
                XElement config = readConfig();
                backlight = new List<int>();

                if (config != null)
                {
                    var radioXml = config.Element("radio");
                    if (radioXml != null)
                    {
                        radio = (RadioIDEnum)Enum.Parse(typeof(RadioIDEnum), radioXml.Value);
                    }
                }
            }
            #region IRadio Members

            /// <summary>
            /// Unlike Radio, an unlisted id returns before the maps are built, so the device then
            /// reports no inputs.
            /// </summary>
            public RadioIDEnum? radio
            {
                get { return _radio; }
                set
                {
                    _radio = value;
                    if (value != null)
                    {
                        switch (value.Value)
                        {
                            case RadioIDEnum.GLA:
                                activeId = GlobalEntityEnum.GLA_RADIO_ACTIVE;
                                standbyId = GlobalEntityEnum.GLA_RADIO_STDBY;
                                tfr = GlobalEntityEnum.GLA_RADIO_TFR;
                                outerEncoder = GlobalEntityEnum.GLA_OUTER_ENCODER;
                                innerEncoder = GlobalEntityEnum.GLA_INNER_ENCODER;
                                break;
                            case RadioIDEnum.GLB:
                                activeId = GlobalEntityEnum.GLB_RADIO_ACTIVE;
                                standbyId = GlobalEntityEnum.GLB_RADIO_STDBY;
                                tfr = GlobalEntityEnum.GLB_RADIO_TFR;
                                outerEncoder = GlobalEntityEnum.GLB_OUTER_ENCODER;
                                innerEncoder = GlobalEntityEnum.GLB_INNER_ENCODER;
                                break;
                            case RadioIDEnum.FMA:
                                activeId = GlobalEntityEnum.FMA_RADIO_ACTIVE;
                                standbyId = GlobalEntityEnum.FMA_RADIO_STDBY;
                                tfr = GlobalEntityEnum.FMA_RADIO_TFR;
                                outerEncoder = GlobalEntityEnum.FMA_OUTER_ENCODER;
                                innerEncoder = GlobalEntityEnum.FMA_INNER_ENCODER;
                                break;
                            case RadioIDEnum.FMB:
                                activeId = GlobalEntityEnum.FMB_RADIO_ACTIVE;
                                standbyId = GlobalEntityEnum.FMB_RADIO_STDBY;
                                tfr = GlobalEntityEnum.FMB_RADIO_TFR;
                                outerEncoder = GlobalEntityEnum.FMB_OUTER_ENCODER;
                                innerEncoder = GlobalEntityEnum.FMB_INNER_ENCODER;
                                break;
                            case RadioIDEnum.GPS2:
                                activeId = GlobalEntityEnum.GPS2_RADIO_ACTIVE;
                                standbyId = GlobalEntityEnum.GPS2_RADIO_STDBY;
                                tfr = GlobalEntityEnum.GPS2_RADIO_TFR;
                                outerEncoder = GlobalEntityEnum.GPS2_OUTER_ENCODER;
                                innerEncoder = GlobalEntityEnum.GPS2_INNER_ENCODER;
                                break;
                            case RadioIDEnum.GPS3:
                                activeId = GlobalEntityEnum.GPS3_RADIO_ACTIVE;
                                standbyId = GlobalEntityEnum.GPS3_RADIO_STDBY;
                                tfr = GlobalEntityEnum.GPS3_RADIO_TFR;
                                outerEncoder = GlobalEntityEnum.GPS3_OUTER_ENCODER;
                                innerEncoder = GlobalEntityEnum.GPS3_INNER_ENCODER;
                                break;
                            default:
                                return;
                        }
                        switchMapping = new Dictionary<int, GlobalEntityEnum>() { { 1, tfr } };
                        encoderMapping = new Dictionary<int, GlobalEntityEnum>() { { 1, innerEncoder }, { 2, outerEncoder } };
                    }
                }
            }

            public RadioTypeEnum radioType
            {
                get { return RadioTypeEnum.Generic; }
            }
            #endregion

            #region IMcom Members

            public bool? mcomCaptain { get; set; }
            #endregion

            string IRadio.serial
            {
                get { return serial; }
            }

            #region IRadio Members


            /// <summary>
            /// Shows "RADIO" and the id right-aligned in five characters on displays 1 and 7.
            /// Leaving setup does not redraw.
            /// </summary>
            public void setupMode(bool enable, int id)
            {
                inSetup = enable;
                if (enable)
                {
                    writeActive("RADIO");
                    writeStandby(id.ToString().PadLeft(5));
                }
            }
            #endregion

            private void writeStandby(String data)
            {
                write7Seg(7, data);
            }

            private void writeActive(String data)
            {
                write7Seg(1, data);
            }


            /// <summary>
            /// The base handling runs before the setup check, so indicators and the backlight still
            /// update during setup.
            /// </summary>
            internal override void setGlobalOutput(GlobalEntityEnum entity, int value)
            {
                base.setGlobalOutput(entity, value);
                if (inSetup)
                {
                    return;
                }
                if (entity != standbyId && entity != activeId)
                {
                    return;
                }
                String text = formatRadio(radio.Value, value).PadLeft(6);
                if (entity == activeId)
                {
                    writeActive(text);
                }
                else
                {
                    writeStandby(text);
                }
            }

            
        }

        /// <summary>
        /// Network transponder panel. Its typing logic matches the USB panel, but it has its own
        /// pin numbers and an extra ALTI_SEL selector.
        /// </summary>
        private class EthernetXPDR : EthernetDevice
        {
            bool editing;
            private String code;
            /// <summary>
            /// Number of typed digits plus one; reaching 5 means four digits have been typed.
            /// </summary>
            private int i = 1;
            int _backendValue;

            private int backendValue
            {
                get
                {
                    return _backendValue;
                }
                set
                {
                    _backendValue = value;
                    updateDisplay();
                }
            }

            public EthernetXPDR(String serial, int subBoard, EthernetModule owner)
                : base("XPDR",serial, subBoard, owner)
            {
                backlight = new List<int>() { 9, 10, 11, 12, 13, 14, 15, 16, 17 };
            }


            private void updateDisplay()
            {
                String res = backendValue == -1 ? "".PadLeft(4) : (editing ? code.PadRight(4) : String.Format("{0:0000}", backendValue));
                write7Seg(1, res);
            }

            /// <summary>
            /// Pressing 1, 2, 0, 0 brings i to 5 on the last digit. "1200" is then parsed and
            /// stored through the setter, which redraws, and editing ends before the final redraw.
            /// </summary>
            void edit(int number)
            {
                if (!editing)
                {
                    code = "";
                    i = 1;
                    editing = true;
                }
                code += number;
                if (++i == 5)
                {
                    backendValue = Int32.Parse(code);
                    editing = false;
                }
                updateDisplay();
            }

            internal override void setGlobalOutput(GlobalEntityEnum entity, int value)
            {
                base.setGlobalOutput(entity, value);
                if (entity == GlobalEntityEnum.XPDR1_VALUE)
                {
                    this.backendValue = (int)value;
                }
            }

            /// <summary>
            /// Uses the same switch-to-host mapping as the USB transponder, plus ALTI_SEL, which
            /// reports the position set by pins 13 and 14.
            /// </summary>
            internal override int? getGlobalInput(GlobalEntityEnum entity)
            {
                if (entity == GlobalEntityEnum.CTRL_PANEL_XPDR_CODE)
                {
                    return tcasSetting == 3 ? 1 : (tcasSetting == 4 ? 2 : 0);
                }
                if (entity == GlobalEntityEnum.CTRL_PANEL_XPDR_SELECTOR)
                {
                    return tcasSetting == 0 ? 0 : (tcasSetting == 1 ? 3 : 4);
                }
                if (entity == GlobalEntityEnum.CTRL_PANEL_XPDR_IDENT_LVR)
                {
                    return ident ? 1 : 0;
                }
                if (entity == GlobalEntityEnum.XPDR_SOURCE_SELECTOR)
                {
                    return transponderSetting == 0 ? 1 : (transponderSetting == 1 ? 0 : 2);
                }
                if (entity == GlobalEntityEnum.BACKEND_SCOUTBOARD_XPDR_VALUE)
                {
                    return backendValue > 0 ? backendValue : 0;
                }
                if (entity == GlobalEntityEnum.ALTI_SEL)
                {
                    return transponderSelector;
                }
                return null;
            }

            int tcasSetting, transponderSetting, transponderSelector;
            bool ident;

            /// <summary>
            /// Pins 1 to 8 type digits 0 to 7 and pin 9 cancels typing, while pin 10 follows ident
            /// both ways. Pins 11, 12 and 15 set transponderSetting to 0, 1 and 2, and pins 17 to
            /// 21 set tcasSetting to 0 to 4. All pins except 10 act on press only.
            /// </summary>
            protected override void processSwitch(int switchNumber, bool pushed) {
                if (switchNumber == 10)
                {
                    ident = pushed;
                    return;
                }
                switch (switchNumber)
                {
                    case 2:
                        if (pushed)
                        {
                            edit(1);
                        }
                        break;
                    case 3:
                        if (pushed)
                        {
                            edit(2);
                        }
                        break;
                    case 4:
                        if (pushed)
                        {
                            edit(3);
                        }
                        break;
                    case 5:
                        if (pushed)
                        {
                            edit(4);
                        }
                        break;
                    case 6:
                        if (pushed)
                        {
                            edit(5);
                        }
                        break;
                    case 7:
                        if (pushed)
                        {
                            edit(6);
                        }
                        break;
                    case 8:
                        if (pushed)
                        {
                            edit(7);
                        }
                        break;
                    case 1:
                        if (pushed)
                        {
                            edit(0);
                        }
                        break;
                    case 9:
                        if (pushed)
                        {
                            editing = false;
                            updateDisplay();
                        }
                        break;
                    case 13:
                        if (pushed)
                        {
                            transponderSelector = 0;
                        }
                        break;
                    case 14:
                        if (pushed)
                        {
                            transponderSelector = 1;
                        }
                        break;
                    case 17:
                        if (pushed)
                        {
                            tcasSetting = 0;
                        }
                        break;
                    case 18:
                        if (pushed)
                        {
                            tcasSetting = 1;
                        }
                        break;
                    case 19:
                        if (pushed)
                        {
                            tcasSetting = 2;
                        }
                        break;
                    case 20:
                        if (pushed)
                        {
                            tcasSetting = 3;
                        }
                        break;
                    case 21:
                        if (pushed)
                        {
                            tcasSetting = 4;
                        }
                        break;
                    case 11:
                        if (pushed)
                        {
                            transponderSetting = 0;
                        }
                        break;
                    case 12:
                        if (pushed)
                        {
                            transponderSetting = 1;
                        }
                        break;
                    case 15:
                        if (pushed)
                        {
                            transponderSetting = 2;
                        }
                        break;

                }
            }

        }

        /// <summary>
        /// Network RMP radio. The captain flag picks its pin maps and entity ids, and values and
        /// modes are drawn on displays 1 and 7.
        /// </summary>
        private class EthernetMCOM : EthernetDevice, IRadio
        {
            private int activeValue, standbyValue;
            private int activeMode, standbyMode;
            private GlobalEntityEnum activeId, stdbyId, activeModeId, stdbyModeId;
            private bool inSetup;
            public RadioIDEnum? radio { get; set; }

            public RadioTypeEnum radioType
            {
                get { return RadioTypeEnum.RMP; }
            }
            private bool? _captain;
            /// <summary>
            /// Because the maps are built in this setter, a flag set later through updateConfig()
            /// rewires inputs and indicators at once; setting null leaves the earlier maps in
            /// place.
            /// </summary>
            public bool? mcomCaptain
            {
                get
                {
                    return _captain;
                }
                set
                {
                    _captain = value;
                    
                    if (mcomCaptain == true)
                    {
                        encoderMapping = new Dictionary<int, GlobalEntityEnum>() { { 1, GlobalEntityEnum.INDICATED_MCDP_SIDE_FR }, { 2, GlobalEntityEnum.MCDP_SIDE_FR } };
                        switchMapping = new Dictionary<int, GlobalEntityEnum>() { { 1, GlobalEntityEnum.XFR_SW_FR }, { 2, GlobalEntityEnum.COM_FR }, { 3, GlobalEntityEnum.BUTTON_ONE_FR }, {4,GlobalEntityEnum.BUTTON_TWO_FR},{5,GlobalEntityEnum.BUTTON_THREE_FR},
                    {6,GlobalEntityEnum.BUTTON_FOUR_FR},{7,GlobalEntityEnum.BUTTON_FIVE_FR},{8,GlobalEntityEnum.BUTTON_SIX_FR} };
                        outputMapping = new Dictionary<GlobalEntityEnum, int>() { { GlobalEntityEnum.IND_LOW_3_5_FR, 15 }, { GlobalEntityEnum.IND_LOW_25_30_FR, 9 }, { GlobalEntityEnum.IND_LOW_118_136_FR, 10 },
                        { GlobalEntityEnum.IND_LOW_108_112_FR, 11 }, { GlobalEntityEnum.IND_HIGH_118_136_FR, 12 }, { GlobalEntityEnum.IND_HIGH_25_30_FR, 13 }, { GlobalEntityEnum.IND_HIGH_3_5_FR, 14} };
                        activeId = GlobalEntityEnum.DISPLAY_VALUE_HIGH_ACTIVE_FR;
                        activeModeId = GlobalEntityEnum.DISPLAY_MODE_HIGH_ACTIVE_FR;
                        stdbyId = GlobalEntityEnum.DISPLAY_VALUE_LOW_ACTIVE_FR;
                        stdbyModeId = GlobalEntityEnum.DISPLAY_MODE_LOW_ACTIVE_FR;
                    }
                    else if (mcomCaptain == false)
                    {
                        encoderMapping = new Dictionary<int, GlobalEntityEnum>() { { 1, GlobalEntityEnum.INDICATED_MCDP_SIDE_FL }, { 2, GlobalEntityEnum.MCDP_SIDE_FL } };
                        switchMapping = new Dictionary<int, GlobalEntityEnum>() { { 1, GlobalEntityEnum.XFR_SW_FL }, { 2, GlobalEntityEnum.COM_FL }, { 3, GlobalEntityEnum.BUTTON_ONE_FL }, {4,GlobalEntityEnum.BUTTON_TWO_FL},{5,GlobalEntityEnum.BUTTON_THREE_FL},
                    {6,GlobalEntityEnum.BUTTON_FOUR_FL},{7,GlobalEntityEnum.BUTTON_FIVE_FL},{8,GlobalEntityEnum.BUTTON_SIX_FL} };
                        outputMapping = new Dictionary<GlobalEntityEnum, int>() { { GlobalEntityEnum.IND_LOW_3_5_FL, 15 }, { GlobalEntityEnum.IND_LOW_25_30_FL, 9 }, { GlobalEntityEnum.IND_LOW_118_136_FL, 10 },
                        { GlobalEntityEnum.IND_LOW_108_112_FL, 11 }, { GlobalEntityEnum.IND_HIGH_118_136_FL, 12 }, { GlobalEntityEnum.IND_HIGH_25_30_FL, 13 }, { GlobalEntityEnum.IND_HIGH_3_5_FL, 14} };
                        activeId = GlobalEntityEnum.DISPLAY_VALUE_HIGH_ACTIVE_FL;
                        activeModeId = GlobalEntityEnum.DISPLAY_MODE_HIGH_ACTIVE_FL;
                        stdbyId = GlobalEntityEnum.DISPLAY_VALUE_LOW_ACTIVE_FL;
                        stdbyModeId = GlobalEntityEnum.DISPLAY_MODE_LOW_ACTIVE_FL;

                    }
                }
            }
            #region IRadio Members
            string IRadio.serial
            {
                get { return serial; }
            }
            #endregion

            /// <summary>
            /// bool.Parse throws when the captain element holds anything other than a boolean.
            /// </summary>
            public EthernetMCOM(String serial, int subBoard, EthernetModule owner)
                : base("MCOM", serial, subBoard, owner)
            {
                XElement config = readConfig();

                backlight = new List<int>() { 1, 2, 3, 4, 5, 6, 7, 8 };

                if (config != null)
                {
                    var captainXml = config.Element("captain");
                    if (captainXml != null)
                    {
                        mcomCaptain = bool.Parse(captainXml.Value);
                    }
                }
            }

            /// <summary>
            /// Mode numbers: 0 is blank and 1 is dashes. 2 is value/100 with three decimals (11830
            /// → "118.300"). 3 is NAV with two leading spaces (108500 → "  108.500"). 4 is "SEN"
            /// plus three digits, and 5 is " DATA ".
            /// </summary>
            public String draw(int mode, int value)
            {
                String text = "".PadLeft(6);
                switch (mode)
                {
                    case 1: text = "------"; break;
                    case 5: text = " DATA "; break;
                    case 4: text = "SEN" + String.Format("{0:000}", value); break;
                    case 2: text = (value / 100.0).ToString("000.000", CultureInfo.InvariantCulture); break;
                    case 3: text = "  " + (value / 1000) + "." + String.Format("{0:000}", value % 1000); break;
                    case 0: break;
                }
                return text;
            }

            private void draw(int display, int mode, int value)
            {
                write7Seg(display, draw(mode, value));
            }

            private void drawActive()
            {
                if (!inSetup)
                {
                    draw(1, activeMode, activeValue);
                }
            }
            private void drawStandby()
            {
                if (!inSetup)
                {
                    draw(7, standbyMode, standbyValue);
                }
            }

            /// <summary>
            /// A change to a value or mode redraws only its window, and not while in setup.
            /// </summary>
            internal override void setGlobalOutput(GlobalEntityEnum entity, int value)
            {
                base.setGlobalOutput(entity, value);
                if (entity == activeId)
                {
                    activeValue = value;
                    drawActive();
                }
                else if (entity == activeModeId)
                {
                    activeMode = value;
                    drawActive();
                }

                else if (entity == stdbyId)
                {
                    standbyValue = value;
                    drawStandby();
                }
                else if (entity == stdbyModeId)
                {
                    standbyMode = value;
                    drawStandby();
                }
            }

            #region IRadio Members


            /// <summary>
            /// Writes to displays 1 and 7. Leaving setup does not redraw, so the windows change
            /// only on the next value or mode.
            /// </summary>
            public void setupMode(bool enable, int id)
            {
                inSetup = enable;
                if (enable)
                {
                    write7Seg(1, "RADIO");
                    write7Seg(7, id.ToString().PadLeft(5));
                }
            }
            #endregion
        }
        #endregion
    }
}
