/*
 * Connects a cockpit plug-in to a native controller library through P/Invoke and publishes the
 * hardware it finds to the host through several interfaces. The constructor sets the static
 * self-reference, reads the XML passed in, stores its arguments, fills a product-code label table
 * and an exclusion list, creates the callback delegates, then calls LoadConfiguration and
 * StartServices in that order. Many interface members are empty or return fixed values.
 * BoardOutput is a base for per-board objects holding a session, capabilities and a file name, and
 * GlobalEntityProxy extends it by enabling the seven-segment display when created.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using CyvoTor;
using BeldaLor;
using AlteLin;

internal partial class CockpitBridge : IPanelView, IDeviceNotifier, IHardwareProvider, IXmlConfigurable2, IAddressProvider
{
    /// <summary>
    /// Static, so it is shared by every CockpitBridge instance rather than kept per object.
    /// </summary>
    private static bool controllersOpen;
    private TreeNode treeNode;
    private SwitchCallback switchCallback;
    private DeviceChangeCallback deviceChangeCallback;
    private bool isPrimary;
    private UdpClient udpClient;
    private bool isRunning;
    private IHardwareBridge work;
    /// <summary>
    /// Overwritten by each constructor call, so it refers to the most recently constructed bridge.
    /// </summary>
    public static CockpitBridge Instance;
    private static XElement configXml;

    /// <summary>
    /// All imports below use the Cdecl convention and return an int status from the native library;
    /// strings are marshalled with default settings.
    /// </summary>
    [DllImport("interfaceITAPI.dll", EntryPoint = "interfaceIT_GetAPIVersion", CallingConvention = CallingConvention.Cdecl)]
    private static extern int interfaceIT_GetAPIVersion([Out] StringBuilder version, ref int size);

    [DllImport("interfaceITAPI.dll", EntryPoint = "interfaceIT_OpenControllers", CallingConvention = CallingConvention.Cdecl)]
    private static extern int interfaceIT_OpenControllers();

    [DllImport("interfaceITAPI.dll", EntryPoint = "interfaceIT_CloseControllers", CallingConvention = CallingConvention.Cdecl)]
    private static extern int interfaceIT_CloseControllers();

    [DllImport("interfaceITAPI.dll", EntryPoint = "interfaceIT_GetDeviceList", CallingConvention = CallingConvention.Cdecl)]
    private static extern int interfaceIT_GetDeviceList(byte[] buffer, ref int size, string type);

    [DllImport("interfaceITAPI.dll", EntryPoint = "interfaceIT_Bind", CallingConvention = CallingConvention.Cdecl)]
    private static extern int interfaceIT_Bind(string pController, ref int phSession);

    [DllImport("interfaceITAPI.dll", EntryPoint = "interfaceIT_UnBind", CallingConvention = CallingConvention.Cdecl)]
    private static extern int interfaceIT_UnBind(int phSession);

    [DllImport("interfaceITAPI.dll", EntryPoint = "interfaceIT_GetBoardInfo", CallingConvention = CallingConvention.Cdecl)]
    private static extern int interfaceIT_GetBoardInfo(int Session, ref BoardCapabilities caps);

    [DllImport("interfaceITAPI.dll", EntryPoint = "interfaceIT_LED_Enable", CallingConvention = CallingConvention.Cdecl)]
    private static extern int interfaceIT_LED_Enable(int hSessiono, bool bEnable);

    [DllImport("interfaceITAPI.dll", EntryPoint = "interfaceIT_LED_Set", CallingConvention = CallingConvention.Cdecl)]
    private static extern int interfaceIT_LED_Set(int hSession, int nLED, bool bOn);

    [DllImport("interfaceITAPI.dll", EntryPoint = "interfaceIT_Switch_Get_State", CallingConvention = CallingConvention.Cdecl)]
    private static extern int interfaceIT_Switch_Get_State(int hSession, int nSwitch, ref int pnState);

    [DllImport("interfaceITAPI.dll", EntryPoint = "interfaceIT_Switch_Enable_Callback", CallingConvention = CallingConvention.Cdecl)]
    private static extern int interfaceIT_Switch_Enable_Callback(int hSession, bool bEnable, SwitchCallback pProc);

    [DllImport("interfaceITAPI.dll", EntryPoint = "interfaceIT_Enable_DeviceChange_Notification_Callback", CallingConvention = CallingConvention.Cdecl)]
    private static extern int interfaceIT_Enable_DeviceChange_Notification_Callback(bool bEnable, DeviceChangeCallback pProc);

    [DllImport("interfaceITAPI.dll", EntryPoint = "interfaceIT_Dataline_Enable", CallingConvention = CallingConvention.Cdecl)]
    private static extern int interfaceIT_Dataline_Enable(int hSession, bool bEnable);

    [DllImport("interfaceITAPI.dll", EntryPoint = "interfaceIT_Dataline_Set", CallingConvention = CallingConvention.Cdecl)]
    private static extern int interfaceIT_Dataline_Set(int hSession, int nDataline, bool bOn);

    [DllImport("interfaceITAPI.dll", EntryPoint = "interfaceIT_7Segment_Display", CallingConvention = CallingConvention.Cdecl)]
    private static extern int interfaceIT_7Segment_Display(int hSession, string pszData, int nStart);

    [DllImport("interfaceITAPI.dll", EntryPoint = "interfaceIT_7Segment_Enable", CallingConvention = CallingConvention.Cdecl)]
    private static extern int interfaceIT_7Segment_Enable(int hSession, bool bEnable);

    [DllImport("interfaceITAPI.dll", EntryPoint = "interfaceIT_SetBoardOptions", CallingConvention = CallingConvention.Cdecl)]
    private static extern int interfaceIT_SetBoardOptions(int hSession, int dwOptions);

    /// <summary>
    /// Starts at DateTime.MinValue, earlier than any real timestamp.
    /// </summary>
    private DateTime lastScanTime = DateTime.MinValue;
    Dictionary<string, int> mDevice = new Dictionary<string, int>();
    Dictionary<int, string> nameByCode = new Dictionary<int, string>();
    List<string> deviceNames = new List<string>();
    List<HardwareEntry> hardwareEntries = new List<HardwareEntry>();
    Dictionary<string, string> labelByCode = new Dictionary<string, string>();
    List<string> excludedCodes = new List<string>();
    /// <summary>
    /// Two-level map: an int key selects an inner map from int to int.
    /// </summary>
    Dictionary<int, Dictionary<int, int>> boardRegisterMap = new Dictionary<int, Dictionary<int, int>>();
    /// <summary>
    /// Keyed by an int session value, holding the capabilities structure for that key.
    /// </summary>
    Dictionary<int, BoardCapabilities> boardInfoBySession = new Dictionary<int, BoardCapabilities>();
    Dictionary<int, BoardOutput> mDescr = new Dictionary<int, BoardOutput>();
    List<string> configNames = new List<string>();

    public CockpitBridge(IHardwareBridge oWork, XElement oDataIn, bool bBackThread)
    {
        // assign global self-ref
        Instance = this;

        // Runs before isPrimary and work are assigned, so any code it reaches that reads them sees
        // false and null.
        LoadFromXml(oDataIn);

        isPrimary = bBackThread;
        work = oWork;

        // The indexer assignment overwrites rather than throwing, so a repeated key would keep its
        // last label; different codes may share a label, as 3402 and 3305 both give "XPDR" and
        // 330A and 332C both give "MCP".
        labelByCode["32E1"] = "SYS 1";
        labelByCode["32E2"] = "SYS 2";
        labelByCode["32E0"] = "SYS 3";
        labelByCode["32E3"] = "SYS 4";
        labelByCode["3401"] = "JetMax Radio";
        labelByCode["3402"] = "XPDR";
        labelByCode["3305"] = "XPDR";
        labelByCode["3306"] = "ELEC";
        labelByCode["3311"] = "737-MX MCP";
        labelByCode["3318"] = "MCOM";
        labelByCode["3324"] = "OE1";
        labelByCode["330F"] = "JetMaxMCP";
        labelByCode["330A"] = "MCP";
        labelByCode["330B"] = "EFIS Capt";
        labelByCode["330C"] = "EFIS F/O";
        labelByCode["332C"] = "MCP";
        labelByCode["332D"] = "EFIS Pro-MX_E Capt";
        labelByCode["332E"] = "EFIS Pro-MX_E F/O";
        labelByCode["332A"] = "EFIS Pro-MX_5 Capt";
        labelByCode["332B"] = "EFIS Pro-MX_5 F/O";
        labelByCode["3404"] = "JetMax 737 MCP";
        labelByCode["4101"] = "HIO_32_64";
        labelByCode["4102"] = "HIO_64_128";
        labelByCode["4103"] = "HIO_128_256";
        labelByCode["4105"] = "HI_128";
        labelByCode["4107"] = "SYS R1X";
        labelByCode["4109"] = "HIO_RELAY_8";
        labelByCode["4C5A"] = "Radio";

        // Each of the three excluded codes also has an entry in labelByCode, so being excluded
        // does not remove its label; a List permits the same code to be added twice.
        excludedCodes.Add("4103");
        excludedCodes.Add("4105");
        excludedCodes.Add("330F");

        // Holding the delegates in fields keeps them reachable for the object's lifetime, which a
        // delegate handed to native code as a callback needs so it is not collected while the
        // native side can still call it. They are created before LoadConfiguration and
        // StartServices, so both find them set.
        this.switchCallback = new SwitchCallback(OnSwitchStateChanged);
        this.deviceChangeCallback = new DeviceChangeCallback(OnDeviceChanged);
        LoadConfiguration();
        StartServices();
    }

    public IEnumerable<HardwareEntry> HwEntWriter()
    {
        // Returns the live list itself, so callers see entries added or removed later and could
        // change it through a cast.
        return this.hardwareEntries;
    }

    public void SetHardwareMap(Dictionary<DeviceElement, HardwareAddress[]> x)
    {
    }

    public int? ReadValue(HardwareAddress x, int y, int z)
    {
        // Always null, whatever the arguments.
        return null;
    }

    public int? ReadIndex(HardwareAddress x)
    {
        // Always null, whatever the argument.
        return null;
    }

    public int? FindHardwareIndex(HardwareAddress x)
    {
        // Always null, whatever the argument.
        return null;
    }

    public void SetIndicator(HardwareAddress x, IndicatorPattern y)
    {
    }

    public TreeNode CreateTreeNode()
    {
        // Returns whatever treeNode holds; nothing in this class assigns it, so it is null unless
        // set elsewhere.
        return treeNode;
    }

    public bool IsActive()
    {
        // Always reports active, with no check of controller or service state.
        return true;
    }

    public void SetColorMap(Dictionary<IndicatorColor, int[]> x)
    {
        return;
    }

    public void SetPowered(bool x)
    {
        return;
    }

    public void SetIndicator(HardwareAddress x, bool y, bool z)
    {
        return;
    }

    public void SetBacklight(bool x)
    {
        return;
    }

    public void Shutdown()
    {
    }

    public void SetEntityValue(GlobalEntityId x, double y)
    {
    }

    public void SetEntityFlags(GlobalEntityId x, bool y, bool z)
    {
        return;
    }

    public string GetProductCode()
    {
        // FdsCode is public, static and writable, so the result follows any reassignment of it.
        return FdsCode;
    }

    public static string FdsCode = "FDS";
    /// <summary>
    /// Eleven entries, all false until written.
    /// </summary>
    private static bool[] indicatorFlags = new bool[11];

    /// <summary>
    /// Base for per-board handlers; its constructor is protected, so only subclasses create
    /// instances.
    /// </summary>
    internal class BoardOutput
    {
        protected int session;
        internal BoardCapabilities boardInfo;
        internal string strFilename;

        /// <summary>
        /// Empty virtual hook taking a switch number and its value; subclasses override it to
        /// react.
        /// </summary>
        public virtual void OnSwitchChanged(int lSwitch, int lValue) { }

        protected BoardOutput(BoardCapabilities oBoardIN, string strFilenameIN, int nSessionIN)
        {
            this.boardInfo = oBoardIN;
            this.session = nSessionIN;
            this.strFilename = strFilenameIN;
        }

        /// <summary>
        /// Refresh, Poll, GetEntityValue and SetEntityState are empty defaults here, with
        /// GetEntityValue returning null, so a subclass that does not override them does nothing.
        /// </summary>
        internal virtual void Refresh()
        {
        }

        internal virtual int? GetEntityValue(ObdeTro.GlobalEntityEnum gea)
        {
            return null;
        }

        internal virtual void Poll()
        {
        }

        internal virtual void SetEntityState(ObdeTro.GlobalEntityEnum gea, int value)
        {
        }

        internal XElement GetXml()
        {
            // Passes strFilename to the static LoadXml on each call; this class keeps no copy of
            // the result.
            return CockpitBridge.LoadXml(strFilename);
        }
    }

    internal partial class GlobalEntityProxy : BoardOutput
    {
        private int digitIndex;
        private int segmentCount;
        private int blankCount;
        private int brightness;
        private string displayText;
        private string lastText;
        private bool isBlinking;

        /// <summary>
        /// Six electrical-panel entities ordered upper row left, centre, right, then lower row
        /// left, centre, right.
        /// </summary>
        ObdeTro.GlobalEntityEnum[] electricPanelEntities = new ObdeTro.GlobalEntityEnum[] {
            ObdeTro.GlobalEntityEnum.N_ELEC_PANEL_UPPER_LEFT,
            ObdeTro.GlobalEntityEnum.N_ELEC_PANEL_UPPER_CENTER,
            ObdeTro.GlobalEntityEnum.N_ELEC_PANEL_UPPER_RIGHT,
            ObdeTro.GlobalEntityEnum.N_ELEC_PANEL_LOWER_LEFT,
            ObdeTro.GlobalEntityEnum.N_ELEC_PANEL_LOWER_CENTER,
            ObdeTro.GlobalEntityEnum.N_ELEC_PANEL_LOWER_RIGHT};

        internal GlobalEntityProxy(BoardCapabilities boardIN, string strFilenameIN, int nSessionIN) : base(boardIN, strFilenameIN, nSessionIN)
        {
            // Turns on seven-segment output for the board's session during construction, so the
            // display is enabled before any later call made through this object.
            CockpitBridge.interfaceIT_7Segment_Enable(nSessionIN, true);
        }
    }
}
