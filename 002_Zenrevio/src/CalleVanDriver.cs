/*
 * Tracks connected boards keyed by serial number and exposes them to the host as hardware entries
 * and addresses. The private constructor fills the lookup tables, tries to open an FTDI device
 * source and then starts a background thread running PollDevices. Both GetHardwareEntries and
 * GetAddresses are lazy and read the keys of the boards dictionary each time they are enumerated.
 * The nested board types each start their own background reader thread when built. The variants
 * differ in the fixed code string they return and in which indices they register through
 * PlaybackSpeedControl.ApplyAddress in their constructors.
 */
using BeldaLor;
using CyvoTor;
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

internal partial class CalleVanDriver : IPanelView, IDeviceNotifier, IHardwareProvider, IAddressProvider
{
    /// <summary>
    /// The constructor is private, so instances can only be created by code inside this class.
    /// </summary>
    private CalleVanDriver()
    {
        // Keys use the default string comparer, so lookups are exact and case sensitive: "NAV1"
        // matches, "nav1" does not.
        this.radioIds = new Dictionary<string, RadioIDEnum>
        {
            {
                "NAV1",
                RadioIDEnum.NAV1
            },
            {
                "NAV2",
                RadioIDEnum.NAV2
            },
            {
                "COM1",
                RadioIDEnum.COM1
            },
            {
                "COM2",
                RadioIDEnum.COM2
            },
            {
                "ADF1",
                RadioIDEnum.ADF1
            },
            {
                "ADF2",
                RadioIDEnum.ADF2
            },
            {
                "XPDR",
                RadioIDEnum.XPDR
            }
        };
        this.isEnabled = true;
        this.boards = new Dictionary<string, BoardBase>();
        this.controls = new Dictionary<GlobalEntityEnum, PlaybackSpeedControl>();
        this.entityValues = new Dictionary<GlobalEntityEnum, double>();
        // If the FtdiDeviceSource constructor throws, the error is logged and ftdi stays null.
        // Construction then goes on and the poller still starts, so any later use of ftdi has to
        // allow for null.
        try
        {
            this.ftdi = new FtdiDeviceSource();
        }
        catch (Exception exception)
        {
            Logger.Current.Log(CalleVanHardware.calleVanName, "Unable to load FTDI interface", exception, true, false, false);
        }
        // The thread is started only after every field above has been assigned, so PollDevices
        // never sees an uninitialised dictionary.
        this.pollerThread = new Thread(new ThreadStart(this.PollDevices));
        this.pollerThread.Name = "CalleVan poller";
        // As a background thread it does not keep the process alive when the foreground threads
        // end.
        this.pollerThread.IsBackground = true;
        this.pollerThread.Start();
    }

    /// <summary>
    /// Runs lazily and yields one entry per board serial present at enumeration time: two boards
    /// give two entries. The using block disposes the enumerator even if the caller stops early.
    /// </summary>
    public IEnumerable<HardwareEntry> GetHardwareEntries()
    {
        using (Dictionary<string, BoardBase>.KeyCollection.Enumerator enumerator = this.boards.Keys.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                string unitSerial = enumerator.Current;
                yield return new HardwareEntry("CalleVan board", CalleVanHardware.calleVanName, unitSerial, 28, 48, false, false, false, 0, 0);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetHardwareMap(Dictionary<DeviceElement, HardwareAddress[]> addresses)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int? ReadIndex(HardwareAddress address)
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int? ReadValue(HardwareAddress address, int minimumValue, int maximumValue)
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int? FindHardwareIndex(HardwareAddress address)
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetIndicator(HardwareAddress address, IndicatorValue value)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetIndicator(HardwareAddress address, double value)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TreeNode CreateTreeNode()
    {
        return new TreeNode("Pacific Simulator driver enabled");
    }

    public string DriverName
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return "callevan";
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsActive()
    {
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetCustomColors(Dictionary<IndicatorColor, int[]> customColorValues)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetPowered(bool value)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetBrightnessMapping(HardwareAddress address, bool brightAsDim, bool brightAsBright)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetBacklight(bool useLocalDataBase)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnStop()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Shutdown()
    {
    }

    /// <summary>
    /// For each board serial in turn, yields indices 0 through 47. Two boards therefore give 96
    /// addresses, grouped by board in the dictionary's enumeration order.
    /// </summary>
    public IEnumerable<HardwareAddress> GetAddresses()
    {
        using (Dictionary<string, BoardBase>.KeyCollection.Enumerator enumerator = this.boards.Keys.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                string unitSerial = enumerator.Current;
                for (int index = 0; index < 48; index++)
                {
                    yield return new HardwareAddress(CalleVanHardware.calleVanName, unitSerial, index, null, null, null);
                }
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetEntityValue(GlobalEntityId id, IndicatorState state)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetEntityLevel(GlobalEntityId id, double value)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetEntityOptions(GlobalEntityId id, bool nimbusItem, bool value)
    {
    }

    private Dictionary<string, RadioIDEnum> radioIds;

    private static CalleVanDriver instance;

    /// <summary>
    /// Set to true in the constructor.
    /// </summary>
    private bool isEnabled;

    /// <summary>
    /// Stays null when loading the FTDI interface fails in the constructor.
    /// </summary>
    private FtdiDeviceSource ftdi;

    private Thread pollerThread;

    /// <summary>
    /// Keyed by board serial number. Both hardware enumerations read only these keys.
    /// </summary>
    private Dictionary<string, BoardBase> boards;

    private Dictionary<GlobalEntityEnum, PlaybackSpeedControl> controls;

    private Dictionary<GlobalEntityEnum, double> entityValues;

    /// <summary>
    /// Static list of 21 board names, shared by every instance.
    /// </summary>
    private static string[] boardNames = new string[]
    {
        "TESTBRD",
        "DASHA",
        "DASHB",
        "DASHC",
        "DASHD",
        "FLIGHTCONTROLS",
        "BRAKES",
        "FRONTPNL",
        "MCPA",
        "MCPB",
        "THROTA",
        "THROTB",
        "OVRHEADA",
        "OVRHEADB",
        "OVRHEADC",
        "OVRHEADD",
        "OVRHEADE",
        "OVRHEADF",
        "OVRHEADG",
        "PEDESTALA",
        "PEDESTALB"
    };

    private abstract partial class BoardBase
    {
        /// <summary>
        /// Field initialisers for the buffer, pin states and pending commands run before this body,
        /// and wakeEvent is set before Start. ReadLoop therefore sees all of these ready. The
        /// thread is started inside the base constructor, so it can run before a derived
        /// constructor body has finished.
        /// </summary>
        public BoardBase(string deviceSerialNumber, FtdiDeviceSource ftdi)
        {
            this.serialNumber = deviceSerialNumber;
            this.device = ftdi;
            this.readerThread = new Thread(new ThreadStart(this.ReadLoop));
            // Auto-reset: each Set releases a single waiting thread and then returns to the
            // unsignalled state.
            this.wakeEvent = new EventWaitHandle(false, EventResetMode.AutoReset);
            this.readerThread.Name = "FTDI reader";
            this.readerThread.IsBackground = true;
            this.readerThread.Start();
        }

        /// <summary>
        /// Each concrete variant returns one fixed code string from this method.
        /// </summary>
        internal abstract string GetBoardCode();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void SetPin(int chunk, bool state)
        {
        }

        internal FtdiDeviceSource device;

        private Thread readerThread;

        private EventWaitHandle wakeEvent;

        internal string serialNumber;

        private bool detected;

        private StringBuilder commandBuffer = new StringBuilder();

        private Dictionary<int, bool> pinStates = new Dictionary<int, bool>();

        private List<string> pendingCommands = new List<string>();
    }

    private partial class BoardVariantOne : CalleVanDriver.BoardBase
    {
        /// <summary>
        /// Adds nothing to the base except its own board code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal BoardVariantOne(string deviceSerialNumber, FtdiDeviceSource ftdi) : base(deviceSerialNumber, ftdi)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override string GetBoardCode()
        {
            return "CNB1CZM1Z";
        }
    }

    private partial class BoardVariantTwo : CalleVanDriver.BoardBase
    {
        /// <summary>
        /// Calls FindOrCreate on every read with this board's serial and index 4. This is the same
        /// index the constructor registers.
        /// </summary>
        internal PlaybackSpeedControl PrimaryEntity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return PlaybackSpeedControl.FindOrCreate(this.serialNumber, 4);
            }
        }

        internal PlaybackSpeedControl SecondaryEntity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Uses index 6, the second index registered in the constructor.
                return PlaybackSpeedControl.FindOrCreate(this.serialNumber, 6);
            }
        }

        /// <summary>
        /// Backed by isActive, which starts as false until something sets it.
        /// </summary>
        internal bool IsActive
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isActive;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.isActive = value;
            }
        }

        /// <summary>
        /// Registers indices 4 and 6 for this serial, passing false. This happens after the base
        /// constructor has already started the reader thread.
        /// </summary>
        internal BoardVariantTwo(string deviceSerialNumber, FtdiDeviceSource ftdi) : base(deviceSerialNumber, ftdi)
        {
            PlaybackSpeedControl.ApplyAddress(new HardwareAddress(CalleVanHardware.calleVanName, deviceSerialNumber, 4, null, null, null), false);
            PlaybackSpeedControl.ApplyAddress(new HardwareAddress(CalleVanHardware.calleVanName, deviceSerialNumber, 6, null, null, null), false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override string GetBoardCode()
        {
            return "CNB09ZCNS0AZM1Z";
        }

        private bool isActive;
    }

    private partial class BoardVariantThree : CalleVanDriver.BoardVariantTwo
    {
        /// <summary>
        /// Inherits from BoardVariantTwo, so it also exposes PrimaryEntity and SecondaryEntity.
        /// This property adds index 0.
        /// </summary>
        internal PlaybackSpeedControl FirstEntity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return PlaybackSpeedControl.FindOrCreate(this.serialNumber, 0);
            }
        }

        internal PlaybackSpeedControl SecondEntity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return PlaybackSpeedControl.FindOrCreate(this.serialNumber, 2);
            }
        }

        /// <summary>
        /// Base constructors run first: BoardBase starts the reader, BoardVariantTwo registers 4
        /// and 6, and this body registers 0 and 2. A board of this type ends with four registered
        /// indices: 0, 2, 4 and 6.
        /// </summary>
        internal BoardVariantThree(string deviceSerialNumber, FtdiDeviceSource ftdi) : base(deviceSerialNumber, ftdi)
        {
            PlaybackSpeedControl.ApplyAddress(new HardwareAddress(CalleVanHardware.calleVanName, deviceSerialNumber, 0, null, null, null), false);
            PlaybackSpeedControl.ApplyAddress(new HardwareAddress(CalleVanHardware.calleVanName, deviceSerialNumber, 2, null, null, null), false);
        }

        /// <summary>
        /// Overrides the code returned by BoardVariantTwo, so this board reports its own string
        /// rather than its parent's.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override string GetBoardCode()
        {
            return "CNB0AZCNS04ZM1Z";
        }
    }
}
