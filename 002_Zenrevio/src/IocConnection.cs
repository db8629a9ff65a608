/*
 * Manages the connection to a set of I/O hardware boards and turns their reported device list into
 * hardware addresses. The constructor checks the IP text, opens a broadcast-capable UdpClient,
 * records itself as the shared Instance and then calls Initialize. Registered devices are linked
 * to the nested Equipment catalog through each entry's serialID, and GetAddresses uses each
 * catalogued device's kind and mode rules to build its addresses. Equipment parses a
 * colon-separated "DEVICE_INFO:" string into an id, a device kind and eleven integer rule fields,
 * and registers each accepted device in a static catalog keyed by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

public partial class IocConnection : IPanelView, IDeviceNotifier, IHardwareProvider, IAddressSource
{
    #region "Properties"

    /// <summary>
    /// Used as the first argument of every CyvoTor.HardwareAddress that GetAddresses builds, and as
    /// the log source for Equipment messages.
    /// </summary>
    public static string ConnectKey = "ioc_connect";
    /// <summary>
    /// Set only in the constructor, and only once the UdpClient has been created; if that creation
    /// throws, it keeps its earlier value, which is null before any constructor has succeeded.
    /// </summary>
    private static IocConnection instance = null;

    private Dictionary<string, string> settings;
    private UdpClient udpClient;
    private string address;
    private string deviceName;
    private string lastDisconnect;
    private DateTime lastPingResponse;
    private DateTime lastPing;
    private DateTime lastConnectAttempt;
    /// <summary>
    /// GetRegisteredDevices returns this list object itself, so GetAddresses always sees its
    /// current contents.
    /// </summary>
    private List<CyvoTor.HardwareEntry> registeredDevices;
    private Dictionary<string, bool> switchStates;
    private Dictionary<string, int> counters;
    private Queue<int[]> outputQueue;
    private bool connected;
    private bool monitoring;
    private TreeNode treeNode;

    internal static IocConnection Instance
    {
        get { return instance; }
    }

    public string Address
    {
        get { return address; }
        set { address = value; }
    }

    public string DeviceName
    {
        get { return deviceName; }
        set { deviceName = value; }
    }

    private bool Monitoring
    {
        get { return monitoring; }
    }

    public string ConnectEventName()
    {
        return "IOC_CONNECT";
    }

    #endregion

    #region "Constructor"

    /// <summary>
    /// Stores ep_Ip as Address and ep_port as DeviceName; all collections are created before
    /// Initialize runs, so Initialize can use them.
    /// </summary>
    public IocConnection(string ep_Ip, string ep_port)
    {
        lastDisconnect = "";
        lastPingResponse = DateTime.Now;
        lastPing = DateTime.MinValue;
        lastConnectAttempt = DateTime.MinValue;
        registeredDevices = new List<CyvoTor.HardwareEntry>();
        switchStates = new Dictionary<string, bool>();
        counters = new Dictionary<string, int>();
        outputQueue = new Queue<int[]>();
        treeNode = new TreeNode("Initializing...");

        Logger.Current.Log(ServerType, "Initializing " + ServerType, false);

        Address = ep_Ip;
        DeviceName = ep_port;
        // IPAddress.Parse is only used to check the text and its result is discarded; text it
        // rejects with a FormatException, such as "localhost", is replaced by the loopback address
        // 127.0.0.1.
        try
        {
            IPAddress.Parse(Address);
        }
        catch (FormatException)
        {
            Address = "127.0.0.1";
        }

        try
        {
            // EnableBroadcast lets this client send datagrams to broadcast addresses; if creating
            // the client fails, the error is logged and udpClient stays null.
            udpClient = new UdpClient() { EnableBroadcast = true };
            instance = this;
        }
        catch (Exception ex)
        {
            Logger.Current.Log(ServerType, ex);
            udpClient = null;
        }

        // Called last, after Address, DeviceName, the collections and udpClient (possibly null)
        // are all set.
        Initialize();
    }

    #endregion

    #region "Subroutines"

    public void Shutdown()
    {
    }

    public bool IsActive()
    {
        return true;
    }

    public void SetPowered(bool ep_IE)
    {
    }

    public void SetColorMap(Dictionary<BeldaLor.IndicatorColor, int[]> dic)
    {
    }

    public void SetOutputFlags(CyvoTor.HardwareAddress ep_ha, bool ep_IL, bool ep_1B)
    {
    }

    public void SetIndicator(CyvoTor.HardwareAddress ep_aa, IndicatorPattern ep_Pf)
    {
    }

    public void OnEntityRate(BeldaLor.GlobalEntityId ep_oJd, double ep_Fy)
    {
    }

    public void OnEntityFlags(BeldaLor.GlobalEntityId ep_oJd, bool ep_Fy, bool ep_Mr)
    {
    }

    #endregion

    #region "Functions"

    public IEnumerable<CyvoTor.HardwareEntry> GetRegisteredDevices()
    {
        return registeredDevices;
    }

    /// <summary>
    /// Lazy iterator: nothing runs until the caller enumerates it, and then each registered entry
    /// is looked up in Equipment.Catalog by its serialID parsed as an int, which throws if serialID
    /// is not numeric or not catalogued.
    /// </summary>
    public IEnumerable<CyvoTor.HardwareAddress> GetAddresses()
    {
        // Entries reporting zero outputs are skipped, so they yield no addresses at all.
        foreach (CyvoTor.HardwareEntry entry in GetRegisteredDevices().Where(e => e.outputs > 0))
        {
            Equipment equipment = Equipment.Catalog[int.Parse(entry.serialID)];
            int start = equipment.modeRules.Field5;
            int banks = equipment.modeRules.Field13;
            Equipment.DeviceKind kind = equipment.Kind;

            // Expansion boards repeat the outputs once per bank, each bank starting 64 above the
            // previous one; with start 0, 2 outputs and 2 banks the addresses are 0, 1, 64, 65.
            if (kind == Equipment.DeviceKind.USBExpansion)
            {
                for (int bank = 0; bank < banks; bank++)
                {
                    for (int output = 0; output < entry.outputs; output++)
                    {
                        yield return new CyvoTor.HardwareAddress(ConnectKey, entry.serialID, start + output + bank * 64, (string)null, (string)null, (int[])null);
                    }
                }
            }
            else if (kind == Equipment.DeviceKind.USBOutputs)
            {
                // The bound here is inclusive and starts at 0, so 3 outputs give addresses 0, 1, 2
                // and 3, each marked as an INDICATOR element; start and banks are not used for
                // this kind.
                for (int output = 0; output <= entry.outputs; output++)
                {
                    CyvoTor.HardwareAddress hardwareAddress = new CyvoTor.HardwareAddress(ConnectKey, entry.serialID, output, (string)null, (string)null, (int[])null);
                    hardwareAddress.ElementType = CyvoTor.IOElementType.INDICATOR;
                    yield return hardwareAddress;
                }
            }
            else
            {
                // For the other kinds the loop starts at start, and each address is the loop
                // value itself. With start 1 and 10 outputs, output runs 1 to 10 and the
                // addresses are 1 to 10.
                for (int output = start; output <= entry.outputs - start + 1; output++)
                {
                    yield return new CyvoTor.HardwareAddress(ConnectKey, entry.serialID, output, (string)null, (string)null, (int[])null);
                }
            }
        }
    }

    /// <summary>
    /// Passes the entity id's enum value to Equipment.ResolveEntityId and returns its result
    /// unchanged.
    /// </summary>
    public int? ResolveEntityId(BeldaLor.GlobalEntityId ep_wBf)
    {
        return Equipment.ResolveEntityId((ObdeTro.GlobalEntityEnum)ep_wBf.ToEnumValue());
    }

    #endregion

    public partial class Equipment
    {
        public int Id;
        public string Name;
        public string DisplayName;
        public bool IsPanel;
        private int level;
        private int counter;
        private bool enabled;
        private bool powered;
        private bool lit;
        private bool busy;
        public DateTime LastSeen;
        /// <summary>
        /// The kinds that count as panels; the constructor sets IsPanel by checking Kind against
        /// this array.
        /// </summary>
        private DeviceKind[] panelKinds;
        /// <summary>
        /// Holds parts 3 to 13 of the device string; GetAddresses reads Field5 as the first output
        /// address and Field13 as the bank count.
        /// </summary>
        public ModeRules modeRules;
        public DeviceKind Kind;
        private double[] values;
        private bool diagnostics;

        private static Dictionary<ObdeTro.GlobalEntityEnum, EntityMapping> entityMap1 = new Dictionary<ObdeTro.GlobalEntityEnum, EntityMapping>();
        private static Dictionary<ObdeTro.GlobalEntityEnum, EntityMapping> entityMap2 = new Dictionary<ObdeTro.GlobalEntityEnum, EntityMapping>();
        private static Dictionary<ObdeTro.GlobalEntityEnum, EntityMapping> entityMap3 = new Dictionary<ObdeTro.GlobalEntityEnum, EntityMapping>();
        private static Dictionary<ObdeTro.GlobalEntityEnum, EntityMapping> entityMap4 = new Dictionary<ObdeTro.GlobalEntityEnum, EntityMapping>();
        private static Dictionary<ObdeTro.GlobalEntityEnum, EntityMapping> entityMap5 = new Dictionary<ObdeTro.GlobalEntityEnum, EntityMapping>();
        /// <summary>
        /// Static, so it is shared by every IocConnection; Register in the constructor adds each
        /// accepted device to it, keyed by Id.
        /// </summary>
        private static Dictionary<int, Equipment> catalog = new Dictionary<int, Equipment>();

        /// <summary>
        /// A type id from the device string is accepted only if it appears here; RMP320, USBDim and
        /// USBStepper exist in DeviceKind but are not listed, so devices of those types are
        /// rejected as invalid.
        /// </summary>
        public static List<DeviceType> DeviceTypes = new List<DeviceType>()
        {
            new DeviceType(DeviceKind.USBExpansion, "USB Expansion"),
            new DeviceType(DeviceKind.USBOutputs, "USB Outputs"),
            new DeviceType(DeviceKind.EFIS737, "EFIS"),
            new DeviceType(DeviceKind.USBDCMotorplus, "USB DC Motor Plus"),
            new DeviceType(DeviceKind.MCPV2V3, "MCP V2 or V3"),
            new DeviceType(DeviceKind.MCPV1, "MCP V1"),
            new DeviceType(DeviceKind.USBKeys, "USB Keys"),
            new DeviceType(DeviceKind.FMC737, "USB FMC"),
            new DeviceType(DeviceKind.USBServos, "USB Servos"),
            new DeviceType(DeviceKind.USBRelays, "USB Relays"),
            new DeviceType(DeviceKind.USBDCMotor, "USB DC Motor"),
            new DeviceType(DeviceKind.USBAudioPanel, "USB Audio Panel"),
            new DeviceType(DeviceKind.ATC, "USB ATC Panel"),
            new DeviceType(DeviceKind.Com, "USB COM Panel"),
            new DeviceType(DeviceKind.NAV, "USB NAV Panel"),
            new DeviceType(DeviceKind.Adf, "USB ADF Panel"),
            new DeviceType(DeviceKind.USBEngineFire, "USB Fire Panel"),
            new DeviceType(DeviceKind.USBPedestal737, "USB Pedestal"),
            new DeviceType(DeviceKind.CHRONO, "USB Chrono")
        };

        public static Dictionary<int, Equipment> Catalog
        {
            get { return catalog; }
        }

        /// <summary>
        /// Expects "DEVICE_INFO:id:type:" followed by eleven integers, fourteen colon-separated
        /// parts in all; fewer parts or non-numeric fields make int.Parse or the array index throw
        /// instead of setting valid to false.
        /// </summary>
        public Equipment(string deviceInfo, out bool valid)
        {
            level = 99;
            panelKinds = new DeviceKind[]
            {
                DeviceKind.MCPV1, DeviceKind.MCPV2V3, DeviceKind.EFIS737, DeviceKind.USBKeys, DeviceKind.FMC737,
                DeviceKind.USBAudioPanel, DeviceKind.ATC, DeviceKind.Com, DeviceKind.NAV, DeviceKind.Adf,
                DeviceKind.USBEngineFire, DeviceKind.USBPedestal737, DeviceKind.CHRONO
            };
            values = new double[2];

            if (!deviceInfo.StartsWith("DEVICE_INFO:"))
            {
                Logger.Current.Log(IocConnection.ConnectKey, "Invalid device information: " + deviceInfo, false);
                valid = false;
                return;
            }

            string[] parts = deviceInfo.Split(':');
            Id = int.Parse(parts[1]);
            // A pending id is skipped without being registered but still reports valid = true;
            // only id 0 reports false, so a caller cannot tell a pending device from an added one
            // by valid alone.
            if (EthernetDevice.PendingIds.Contains(Id) || Id == 0)
            {
                Logger.Current.Log(IocConnection.ConnectKey, string.Format("Ignoring device id ({0}): {1}", Id, deviceInfo), false);
                valid = Id != 0;
                return;
            }

            int typeId = int.Parse(parts[2]);
            // DeviceType.Id equals the DeviceKind number, so for example type 6 selects USBOutputs
            // named "USB Outputs".
            if (typeId == 0 || !DeviceTypes.Any(t => t.Id == typeId))
            {
                Logger.Current.Log(IocConnection.ConnectKey, string.Format("Invalid device type ({0}): {1}", typeId, deviceInfo), false);
                valid = false;
                return;
            }

            Kind = DeviceTypes.Where(t => t.Id == typeId).FirstOrDefault().elementType;
            Name = DeviceTypes.Where(t => t.Id == typeId).FirstOrDefault().Name;
            // For example, "USB Outputs (ID: 3)"; GetNames returns this text.
            DisplayName = string.Format("{0} (ID: {1})", Name, Id);
            // Parses the same string a second time to fill the rule fields.
            modeRules = new ModeRules(deviceInfo);
            LastSeen = DateTime.Now;
            valid = true;
            IsPanel = panelKinds.Contains(Kind);
            BuildHardwareMap();
            // Registration happens after every field is set and BuildHardwareMap has run, so
            // catalog entries are always fully built.
            Register(this);
            Logger.Current.Log(IocConnection.ConnectKey, "new device added: " + DisplayName, false);
        }

        /// <summary>
        /// Reads the catalog without taking the lock that GetNames uses.
        /// </summary>
        public static bool HasDevice(int id)
        {
            return catalog.ContainsKey(id);
        }

        /// <summary>
        /// The lock is taken on the first MoveNext and held until enumeration finishes or the
        /// enumerator is disposed, so callers should enumerate fully or dispose promptly.
        /// </summary>
        public static IEnumerable<string> GetNames()
        {
            lock (catalog)
            {
                foreach (Equipment equipment in catalog.Values)
                {
                    yield return equipment.DisplayName;
                }
            }
        }

        /// <summary>
        /// Replaces the dictionary instead of clearing it, so an enumeration already running in
        /// GetNames keeps iterating over the old dictionary.
        /// </summary>
        public static void ClearCatalog()
        {
            catalog = new Dictionary<int, Equipment>();
        }

        public struct DeviceType
        {
            public int Id { get; set; }
            public DeviceKind elementType { get; set; }
            public string Name { get; set; }

            public DeviceType(DeviceKind kind, string name)
            {
                Name = name;
                // Id and elementType always hold the same kind, one as an int and one as the enum.
                Id = (int)kind;
                elementType = kind;
            }
        }

        public struct ModeRules
        {
            public int Field3 { get; set; }
            public int Field4 { get; set; }
            public int Field5 { get; set; }
            public int Field6 { get; set; }
            public int Field7 { get; set; }
            public int Field8 { get; set; }
            public int Field9 { get; set; }
            public int Field10 { get; set; }
            public int Field11 { get; set; }
            public int Field12 { get; set; }
            public int Field13 { get; set; }

            /// <summary>
            /// Reads parts 3 to 13 in order into Field3 to Field13; parts 0 to 2 (prefix, id, type)
            /// are handled by Equipment's constructor.
            /// </summary>
            public ModeRules(string deviceInfo)
            {
                string[] parts = deviceInfo.Split(':');
                Field3 = int.Parse(parts[3]);
                Field4 = int.Parse(parts[4]);
                Field5 = int.Parse(parts[5]);
                Field6 = int.Parse(parts[6]);
                Field7 = int.Parse(parts[7]);
                Field8 = int.Parse(parts[8]);
                Field9 = int.Parse(parts[9]);
                Field10 = int.Parse(parts[10]);
                Field11 = int.Parse(parts[11]);
                Field12 = int.Parse(parts[12]);
                Field13 = int.Parse(parts[13]);
            }
        }

        public class EntityMapping
        {
            public EntityMapping[] Children;
            public EntityMapping[] Linked;
            public int Index;
            public bool Inverted;
            public int Minimum;
            public int Maximum;
            public int? Offset;
            public int Digits;
            public int? Value1;
            public int? Value2;
            public int? Value3;
            public int? Value4;
            public int? Value5;
            public int? Value6;
            public int? Value7;
            public PlaybackSpeedControl.GainSetting Gain;
            public int Decimals;
            public ObdeTro.GlobalEntityEnum? Entity;
            public ObdeTro.GlobalEntityEnum? SecondEntity;
            public IntBlockTable Table;
            /// <summary>
            /// Defaults to empty arrays and Step 1, so a mapping created without setting these has
            /// no inputs or outputs instead of null arrays.
            /// </summary>
            public int[] Inputs = new int[0];
            public int[] Outputs = new int[0];
            public int Step = 1;

            public EntityMapping()
            {
            }
        }

        /// <summary>
        /// The numbers are the type ids carried in the device string; DeviceType copies them into
        /// its Id for lookup.
        /// </summary>
        public enum DeviceKind
        {
            USBExpansion = 4,
            MCPV1 = 5,
            USBOutputs = 6,
            EFIS737 = 7,
            Com = 8,
            NAV = 9,
            Adf = 10,
            ATC = 11,
            RMP320 = 12,
            FMC737 = 13,
            USBDCMotorplus = 14,
            MCPV2V3 = 15,
            CHRONO = 16,
            USBDim = 17,
            USBAudioPanel = 18,
            USBEngineFire = 19,
            USBPedestal737 = 20,
            USBStepper = 90,
            USBKeys = 91,
            USBServos = 92,
            USBRelays = 93,
            USBDCMotor = 94,
        }
    }
}
