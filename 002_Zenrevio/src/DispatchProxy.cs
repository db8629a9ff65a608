using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32.SafeHandles;


internal partial class DispatchProxy : IPacketCodec
{
    private IntPtr unmanagedHandle;
    private SafeFileHandle fileHandle;
    private System.IO.FileStream fileStream;
    private bool isOpen;
    private int instanceId;
    private bool isPolling;
    private bool loggingEnabled;
    public bool fConnected;
    public byte fDeviceData;
    public int fFastRetryTime;
    public int WriteTimeout;
    public bool AutoReconnect;
    private int receiveCount;
    private int sendCount;
    private int lastError;
    private bool isSynchronized;
    private uint sequenceNumber;
    private bool isStopRequested;
    public bool IsReady2;
    public bool IsBusy;

    #region "WinUSB GUID"
    private const string DeviceClassGuid = "{2EA10865-4FFD-4BF3-8EF3-161549BFA270}";
    #endregion
    #region "Private variables"
    private bool isEnabled;
    private int cachedValue;
    private bool isUdpEnabled;
    private TcpClient tcpClient;
    private UdpClient udpClient;
    private bool isTcpConnected;
    private int tcpPort;
    private int udpPort;
    private int pollIntervalMs;
    private int deviceType;
    private ConnectionKind cachedInfo;
    private bool isEndpointSet;
    private IPEndPoint remoteEndPoint;
    private BroadcastUdpClient connectionState;
    private bool isDisposed;
    private bool isClosed;
    private bool isClosing;
    private bool isWorking;
    private Thread receiveThread;
    private Thread sendThread;
    #endregion

    /// <summary>
    /// SetLastError lets the caller read the failure code with Marshal.GetLastWin32Error. Under the
    /// Win32 contract, a buffer that is too small makes the call report the needed size back
    /// through pdwSize, so callers usually call twice.
    /// </summary>
    [DllImport("iphlpapi.dll", EntryPoint = "GetIpAddrTable", SetLastError = true)]
    public static extern int GetIpAddrTable(IntPtr pIpAddrTable, ref int pdwSize, bool bOrder);

    /// <summary>
    /// Like the other forwarding members, this looks up a handler by number and casts it to the
    /// expected delegate type; if the registered handler does not match that type, the cast throws
    /// InvalidCastException at call time.
    /// </summary>
    protected override void OnStart()
    {
        ((IStartHandler)Module1.Invoke.Invoke(11976)).Invoke(this);
    }

    private DeviceSettings settings = new DeviceSettings();
    private UsbOperations status = new UsbOperations();
    /// <summary>
    /// Stays Guid.Empty until a session is assigned, so code must not read it as a real session
    /// before then.
    /// </summary>
    private Guid sessionId = Guid.Empty;
    private DeviceCalls command = new DeviceCalls();
    private int bufferSize = 4097;
    private int serverPort = 7619;
    private int protocolVersion = 1;
    private int maxPending = 100;
    private int retryLimit = 2;

    #region "UDP buffer variables"
    public string DeviceName = "";
    /// <summary>
    /// Labels through Lengths, plus Values, are parallel tables of 128 entries; the same index
    /// refers to the same item in each. The string arrays start with null entries, not empty
    /// strings.
    /// </summary>
    public string[] Labels = new string[128];
    public string[] Descriptions = new string[128];
    public string[] Units = new string[128];
    public byte[] Flags = new byte[128];
    public byte[] Masks = new byte[128];
    public string[] Formats = new string[128];
    public uint[] Offsets = new uint[128];
    public byte[] Widths = new byte[128];
    public byte[] Lengths = new byte[128];
    private string lastText = "";
    /// <summary>
    /// Polling period in milliseconds, assuming the same unit as timeoutMs.
    /// </summary>
    public uint PollPeriod = 500;
    /// <summary>
    /// Shares indexing with the tables above, so any index used here must stay below 128.
    /// </summary>
    public int[] Values = new int[128];
    public double ScaleFactor = 1;
    Stopwatch elapsedTimer = new Stopwatch();
    string responseText = "";
    /// <summary>
    /// Fixed 32-byte scratch buffer; a longer reply would not fit and must be read in parts.
    /// </summary>
    byte[] receiveBuffer = new byte[32];
    /// <summary>
    /// Timeout in milliseconds, used with elapsedTimer.
    /// </summary>
    int timeoutMs = 5000;
    private ProductInfo.ProductMetadata productMetadata = new ProductInfo.ProductMetadata();
    #endregion

    /// <summary>
    /// Constructor
    /// </summary>
    public DispatchProxy()
    {
        // Prefix increment, so the first instance gets 1 and each later one the next number; the
        // id is taken before any logging, so every log line of this object can carry it.
        instanceId = ++instanceCount;
        WriteLog("--------------------------------------");
        // DateTime.Now is local time, so log timestamps follow the machine's time zone and
        // daylight saving.
        WriteLog("Class PoKeysDevice initialized " + DateTime.Now);
        ProductInfo om = new ProductInfo();
        // productMetadata is already created by its field initializer before this body runs, so
        // ReadMetadata fills an existing object through the ref rather than receiving null.
        om.ReadMetadata(ref productMetadata);
    }

    /// <summary>
    /// Turns or hides messages about device (for trouble shooting, debugging)
    /// </summary>
    /// <param name="nm"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetDebugLogging(bool nm)
    {
        // Only sets the flag; the effect is applied where WriteLog decides whether to output.
        loggingEnabled = nm;
    }

    /// <summary>
    /// Every log line goes through this one handler, so the loggingEnabled check belongs there, not
    /// at the call sites.
    /// </summary>
    private void WriteLog(string nm)
    {
        ((ILogWriter)Module1.Invoke.Invoke(11977)).Invoke(this, nm);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual int GetMaxPacketCount()
    {
        // Fixed limit in this class; subclasses may override it per board type.
        return (50);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual int GetDeviceRequestPort()
    {
        // Fixed value here; overridable like GetMaxPacketCount.
        return (8);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual ConnectionKind ReadHeader()
    {
        // Returns the cached value as it stands and does not query the board, so it is only as
        // current as the last assignment to cachedInfo.
        return cachedInfo;
    }

    public virtual int ReadDeviceCount()
    {
        return ((GetIntCallback)Module1.Invoke.Invoke(11978)).Invoke(this);
    }

    public virtual PinCapability GetPinCapability(int nm)
    {
        return ((IGetPinConfig)Module1.Invoke.Invoke(11979)).Invoke(this, nm);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual int GetFlags()
    {
        // Same as ReadHeader: returns the stored deviceType without contacting the board.
        return deviceType;
    }

    /// <summary>
    /// All three ref arguments are outputs filled by the handler; on a false result their contents
    /// should not be relied on.
    /// </summary>
    public virtual bool TryGetVersion(ref int nm, ref int nv, ref int om)
    {
        return ((ITryGetVersion)Module1.Invoke.Invoke(11980)).Invoke(this, ref nm, ref nv, ref om);
    }

    public virtual bool TrySetPinState(int nm, int nv)
    {
        return ((ITrySetPinState)Module1.Invoke.Invoke(11981)).Invoke(this, nm, nv);
    }

    public virtual int GetCounter()
    {
        return ((IReadStatusCode)Module1.Invoke.Invoke(11982)).Invoke(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual string GetAddress()
    {
        // The int from GetCounter is cast straight to NameFormat; an enum cast does no range
        // check, so an undefined value is passed on unchanged.
        return GetDeviceNameFor((NameFormat)GetCounter());
    }

    public virtual string GetDeviceNameFor(NameFormat nm)
    {
        return ((IGetDeviceNameFor)Module1.Invoke.Invoke(11983)).Invoke(this, nm);
    }

    public virtual string GetHostName()
    {
        return ((IGetFirmwareVersion)Module1.Invoke.Invoke(11984)).Invoke(this);
    }

    public virtual string GetSerialNumber()
    {
        return ((IGetSerialNumber)Module1.Invoke.Invoke(11985)).Invoke(this);
    }

    public virtual int GetErrorCode()
    {
        return ((IGetErrorCode)Module1.Invoke.Invoke(11986)).Invoke(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual int GetBaseOffset()
    {
        // Always 0 in this class; a subclass overrides it when its numbering does not start at
        // zero.
        return 0;
    }

    public virtual bool HasPendingData2()
    {
        return ((IHasPendingData)Module1.Invoke.Invoke(11987)).Invoke(this);
    }

    public virtual string GetLastMessage()
    {
        return ((IGetLastMessage)Module1.Invoke.Invoke(11988)).Invoke(this);
    }

    /// <summary>
    /// Same contract as TryGetVersion: values come back through the refs, and the bool reports
    /// success.
    /// </summary>
    public virtual bool TryReadTripleAt(ref int nm, ref int nv, ref int om)
    {
        return ((ITryReadCounters)Module1.Invoke.Invoke(11989)).Invoke(this, ref nm, ref nv, ref om);
    }

    public virtual bool TryReadCounter(ref DeviceRecord nm)
    {
        return ((ITryReadCounter)Module1.Invoke.Invoke(11990)).Invoke(this, ref nm);
    }

    /// <summary>
    /// Five outputs through refs; a false result means they may be unchanged or only partly set.
    /// </summary>
    public virtual bool TryReadRegisters(ref int nm, ref int nv, ref int om, ref int on, ref int or)
    {
        return ((ITryReadRegisters)Module1.Invoke.Invoke(11991)).Invoke(this, ref nm, ref nv, ref om, ref on, ref or);
    }

    public virtual int GetStatus()
    {
        return ((IGetPinCount)Module1.Invoke.Invoke(11992)).Invoke(this);
    }

    public virtual bool TryReadString(ref string nm)
    {
        return ((ITryReadString)Module1.Invoke.Invoke(11993)).Invoke(this, ref nm);
    }

    public virtual int GetPortCount()
    {
        return ((IGetPortCount)Module1.Invoke.Invoke(11994)).Invoke(this);
    }

    public virtual bool TryReadFlag(ref byte nm)
    {
        return ((ITryReadByte)Module1.Invoke.Invoke(11995)).Invoke(this, ref nm);
    }

    public virtual bool TryReadPair(ref byte nm, ref byte nv)
    {
        return ((ITryReadBytePair)Module1.Invoke.Invoke(11996)).Invoke(this, ref nm, ref nv);
    }

    public virtual bool IsMarkerByte(byte nm)
    {
        return ((ITryWriteByte)Module1.Invoke.Invoke(11997)).Invoke(this, nm);
    }

    public virtual bool TryReadName(ref string nm)
    {
        return ((ITryReadName)Module1.Invoke.Invoke(11998)).Invoke(this, ref nm);
    }

    public virtual bool TryReadLabel(ref string nm)
    {
        return ((ITryReadLabel)Module1.Invoke.Invoke(11999)).Invoke(this, ref nm);
    }

    public virtual bool TryReadDescription(ref string nm)
    {
        return ((ITryReadDescription)Module1.Invoke.Invoke(12000)).Invoke(this, ref nm);
    }

    public virtual bool TryReadUnit(ref string nm)
    {
        return ((ITryReadUnit)Module1.Invoke.Invoke(12001)).Invoke(this, ref nm);
    }

    public virtual bool TryReadFormat(ref string nm)
    {
        return ((ITryReadFormat)Module1.Invoke.Invoke(12002)).Invoke(this, ref nm);
    }

    public virtual bool TryReadAlias(ref string nm)
    {
        return ((ITryReadAlias)Module1.Invoke.Invoke(12003)).Invoke(this, ref nm);
    }

    public virtual bool TryReadByte(ref byte nm)
    {
        return ((ITryReadFlag)Module1.Invoke.Invoke(12004)).Invoke(this, ref nm);
    }

    public virtual bool TryPeekByte(ref byte nm)
    {
        return ((ITryReadMode)Module1.Invoke.Invoke(12005)).Invoke(this, ref nm);
    }

    public virtual bool TryReadCode(ref byte nm)
    {
        return ((ITryReadPriority)Module1.Invoke.Invoke(12006)).Invoke(this, ref nm);
    }

    public virtual bool TryWriteRegister(ref byte nm, ref byte nv, ref byte om)
    {
        return ((ITryWriteRegister)Module1.Invoke.Invoke(12007)).Invoke(this, ref nm, ref nv, ref om);
    }

    public virtual bool TryReadRegister(ref byte nm)
    {
        return ((ITryReadRegister)Module1.Invoke.Invoke(12008)).Invoke(this, ref nm);
    }

    public virtual bool TryReadEnabled(ref bool nm)
    {
        return ((ITryReadEnabled)Module1.Invoke.Invoke(12009)).Invoke(this, ref nm);
    }

    public virtual bool TryReadInverted(ref bool nm)
    {
        return ((ITryReadInverted)Module1.Invoke.Invoke(12010)).Invoke(this, ref nm);
    }

    public virtual bool TryReadOffset(ref byte nm)
    {
        return ((ITryReadOffset)Module1.Invoke.Invoke(12011)).Invoke(this, ref nm);
    }

    public virtual bool TryReadIndex(ref byte nm)
    {
        return ((ByteRefCallback)Module1.Invoke.Invoke(12012)).Invoke(this, ref nm);
    }

    public virtual bool TryReadNamedField(ref string nm, ref byte nv, ref bool om)
    {
        return ((ITryReadEntry)Module1.Invoke.Invoke(12013)).Invoke(this, ref nm, ref nv, ref om);
    }

    public virtual bool TryReadEntryName(ref string nm, ref byte nv)
    {
        return ((ITryReadEntryName)Module1.Invoke.Invoke(12014)).Invoke(this, ref nm, ref nv);
    }

    /// <summary>
    /// Write methods return false on failure rather than throwing, so each result needs to be
    /// checked.
    /// </summary>
    public virtual bool WriteQuad(byte nm, byte nv, byte om, byte on)
    {
        return ((ITryWriteBlock)Module1.Invoke.Invoke(12015)).Invoke(this, nm, nv, om, on);
    }

    public virtual bool WritePair(byte nm, byte nv)
    {
        return ((ITryWriteWord)Module1.Invoke.Invoke(12016)).Invoke(this, nm, nv);
    }

    public virtual bool WriteTriple(byte nm, byte nv, byte om)
    {
        return ((ITryWriteTriple)Module1.Invoke.Invoke(12017)).Invoke(this, nm, nv, om);
    }

    public virtual bool WriteByte(byte nm)
    {
        return ((ITryWriteCommand)Module1.Invoke.Invoke(12018)).Invoke(this, nm);
    }

    public virtual bool TryWriteFlag(ref byte nm)
    {
        return ((ByteRefAltCallback)Module1.Invoke.Invoke(12019)).Invoke(this, ref nm);
    }

    public virtual bool TryReadStatus(ref byte nm)
    {
        return ((ByteRefSecondCallback)Module1.Invoke.Invoke(12020)).Invoke(this, ref nm);
    }

    public virtual bool TryReadHealth(ref byte nm)
    {
        return ((ByteRefThirdCallback)Module1.Invoke.Invoke(12021)).Invoke(this, ref nm);
    }

    public virtual bool TrySelectPin(byte nm)
    {
        return ((ITrySelectPin)Module1.Invoke.Invoke(12022)).Invoke(this, nm);
    }

    /// <summary>
    /// The handler may replace the array passed by ref, so callers should use the returned
    /// reference, not a copy taken earlier.
    /// </summary>
    public virtual bool TryReadPinData(byte nm, ref byte[] nv)
    {
        return ((ITryReadPinData)Module1.Invoke.Invoke(12023)).Invoke(this, nm, ref nv);
    }

    public virtual bool TryReadPinState(ref byte nm)
    {
        return ((ByteRefFourthCallback)Module1.Invoke.Invoke(12024)).Invoke(this, ref nm);
    }

    /// <summary>
    /// Both the byte and the array may be replaced; read them only after a true result.
    /// </summary>
    public virtual bool TryReadPinBuffer(ref byte nm, ref byte[] nv)
    {
        return ((ByteRefBufferCallback)Module1.Invoke.Invoke(12025)).Invoke(this, ref nm, ref nv);
    }

    /// <summary>
    /// The first argument is passed by value and selects the item; the other four are filled in on
    /// return.
    /// </summary>
    public virtual bool ReadFieldSet(byte nm, ref byte nv, ref byte om, ref byte on, ref byte or)
    {
        return ((ITryWriteConfigFull)Module1.Invoke.Invoke(12026)).Invoke(this, nm, ref nv, ref om, ref on, ref or);
    }

    public virtual bool ReadFieldPair(byte nm, ref byte nv)
    {
        return ((ITryWriteConfigPair)Module1.Invoke.Invoke(12027)).Invoke(this, nm, ref nv);
    }

    public virtual bool ReadFieldTriple(byte nm, ref byte nv, ref byte om)
    {
        return ((ITryWriteConfigTriple)Module1.Invoke.Invoke(12028)).Invoke(this, nm, ref nv, ref om);
    }

    public virtual bool WriteFlagsTriple(byte nm, byte nv, byte om)
    {
        return ((ITryWriteSetting)Module1.Invoke.Invoke(12029)).Invoke(this, nm, nv, om);
    }

    public virtual bool WriteFlagsQuad(byte nm, byte nv, byte om, byte on)
    {
        return ((ITryWriteSettingQuad)Module1.Invoke.Invoke(12030)).Invoke(this, nm, nv, om, on);
    }

    public virtual bool WriteFlagsPair(byte nm, byte nv)
    {
        return ((ITryWriteValue)Module1.Invoke.Invoke(12031)).Invoke(this, nm, nv);
    }

    /// <summary>
    /// Overload that fills two values; the one below fills three for the same selector.
    /// </summary>
    public virtual bool TryReadValue(byte nm, ref byte nv, ref byte om)
    {
        return ((ITryReadValue)Module1.Invoke.Invoke(12032)).Invoke(this, nm, ref nv, ref om);
    }

    /// <summary>
    /// Four-value overload; choosing the wrong overload gives a different handler, not just fewer
    /// outputs.
    /// </summary>
    public virtual bool TryReadValue(byte nm, ref byte nv, ref byte om, ref byte on)
    {
        return ((ITryReadValueQuad)Module1.Invoke.Invoke(12033)).Invoke(this, nm, ref nv, ref om, ref on);
    }

    public virtual bool ReadFlagValue(byte nm, ref byte nv)
    {
        return ((ITryReadCounterValue)Module1.Invoke.Invoke(12034)).Invoke(this, nm, ref nv);
    }

    /// <summary>
    /// All four arrays are passed by ref and may be reallocated by the handler.
    /// </summary>
    public virtual bool TryReadBlocks(ref byte[] nm, ref byte[] nv, ref byte[] om, ref byte[] on)
    {
        return ((ITryReadBlocks)Module1.Invoke.Invoke(12035)).Invoke(this, ref nm, ref nv, ref om, ref on);
    }

    public virtual bool TryReadTimer(ref byte nm)
    {
        return ((ByteRefFifthCallback)Module1.Invoke.Invoke(12036)).Invoke(this, ref nm);
    }

    public virtual bool TryReadCounterState(ref byte nm)
    {
        return ((ByteRefSixthCallback)Module1.Invoke.Invoke(12037)).Invoke(this, ref nm);
    }
}
