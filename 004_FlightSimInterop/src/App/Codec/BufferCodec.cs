/*
 * Holds the state of one device connection: handles, a stream, TCP and UDP clients, worker
 * threads, retry settings and a set of 128-entry per-pin arrays. Most public operations forward to
 * a delegate. Each forwarding method calls Module1.Invoke.Invoke with its own integer key, casts
 * the result to a delegate type specific to that method, and invokes it with this plus its own
 * arguments. So the behaviour, and whichever of these fields it reads or writes, sits behind those
 * delegates. A few members answer directly: fixed limits, the stored device kind and selected
 * port, and the debug flag setter.
 */
using System;
using System.Runtime.InteropServices;

namespace App.Codec
{
    internal partial class BufferCodec : IBufferCodec
    {
        private IntPtr connectionHandle;

        private Microsoft.Win32.SafeHandles.SafeFileHandle deviceFileHandle;

        private global::System.IO.FileStream deviceStream;

        private bool isOpen;

        /// <summary>
        /// Set once in the constructor from the incremented static instanceCounter, so the first
        /// instance built gets 1 and the second gets 2.
        /// </summary>
        private int instanceId;

        private bool isDisposed;

        private bool debugEnabled;

        public bool useBroadcast;

        public byte protocolVersion;

        public int Level;

        public int sendTimeout;

        public bool autoReconnect;

        private int retryCount;

        private int lastErrorCode;

        private int packetLength;

        private bool isListening;

        private uint sequenceNumber;

        private bool hasPendingData;

        public bool useUdp;

        public bool useTcp;

        /// <summary>
        /// Starts as Guid.Empty. DeviceGuidText below is a separate constant in the braced text
        /// form that Guid parsing accepts; nothing in this class's direct code links the two.
        /// </summary>
        private Guid deviceGuid = Guid.Empty;

        /// <summary>
        /// These three helper objects are created together with the instance, so they are non-null
        /// from construction until something reassigns them.
        /// </summary>
        private SendQueue sendQueue = new SendQueue();

        private DeviceSettings settings = new DeviceSettings();

        private ProtocolState protocolState = new ProtocolState();

        private const string DeviceGuidText = "{2EA10865-4FFD-4BF3-8EF3-161549BFA270}";

        private bool isReady;

        private int heartbeatInterval;

        private bool isBusy;

        private global::System.Net.Sockets.TcpClient tcpClient;

        private global::System.Net.Sockets.UdpClient udpClient;

        private bool isSearching;

        private int udpPort = 4097;

        private int readOffset = 0;

        private int tcpPort = 7619;

        private int writeOffset = 0;

        /// <summary>
        /// minRetries and maxRetries start at 1 and 100. This range is kept apart from the fixed 50
        /// that GetRetryLimit returns.
        /// </summary>
        private int minRetries = 1;

        private int maxRetries = 100;

        private int connectionMode = 2;

        private int bytesReceived;

        private int selectedPort;

        public string hostName = "";

        /// <summary>
        /// All per-pin arrays here have 128 entries, so valid indexes run from 0 to 127. The string
        /// arrays start with null elements and the numeric arrays start with zeros.
        /// </summary>
        public string[] pinNames = new string[128];

        public string[] pinLabels = new string[128];

        public string[] pinDescriptions = new string[128];

        public byte[] pinModes = new byte[128];

        public byte[] pinStates = new byte[128];

        public string[] pinTexts = new string[128];

        public uint[] pinTimestamps = new uint[128];

        public byte[] pinFlags = new byte[128];

        public byte[] pinLevels = new byte[128];

        private string lastMessage = "";

        /// <summary>
        /// Unsigned and starting at 500. connectTimeoutMs further down is a separate signed field
        /// starting at 5000.
        /// </summary>
        public uint timeoutMs = 500u;

        public int[] pinValues = new int[128];

        public double scaleFactor = 1.0;

        /// <summary>
        /// A newly constructed Stopwatch is not running and reports zero elapsed time until Start
        /// is called.
        /// </summary>
        private global::System.Diagnostics.Stopwatch stopwatch = new global::System.Diagnostics.Stopwatch();

        private string statusText = "";

        private byte[] keyBuffer = new byte[32];

        private DeviceKind deviceInfo;

        private int connectTimeoutMs = 5000;

        private bool isConnecting;

        private global::System.Net.IPEndPoint remoteEndPoint;

        private ReceiveBuffer receiveBufferState;

        private bool IsConnected2;

        private bool IsAuthenticated;

        private bool isStopping;

        private bool isStarted;

        private global::System.Threading.Thread receiveThread;

        private global::System.Threading.Thread sendThread;

        /// <summary>
        /// Shared by all instances of the class. It starts at 0 and each constructor call raises it
        /// by one.
        /// </summary>
        private static int instanceCounter;

        /// <summary>
        /// Fetches its delegate from Module1.Invoke, casts it to CloseDelegate and runs it on this
        /// instance. The bare catch with throw adds no handling. Any exception reaches the caller
        /// unchanged with its original stack trace, including an InvalidCastException if the
        /// fetched object is not a CloseDelegate.
        /// </summary>
        protected override void RunStartup()
        {
            try
            {
                ((CloseDelegate)Module1.Invoke.Invoke(4130)).Invoke(this);
                return;
            }
            catch
            {
                throw;
            }
        }
    
        /// <summary>
        /// Binds the Windows IP Helper function that fills a table of the machine's IPv4 addresses.
        /// pdwSize is passed both ways: a call with a buffer that is too small gets back the size
        /// it needs. SetLastError lets Marshal.GetLastWin32Error read the error code after the
        /// call, and bOrder asks for the table sorted.
        /// </summary>
        [DllImportAttribute("iphlpapi.dll", EntryPoint="GetIpAddrTable", SetLastError=true)]
        public static extern int GetIpAddrTable(IntPtr pIpAddrTable, ref int pdwSize, bool bOrder);

        public BufferCodec()
        {
            // Raises the shared counter and copies the new value into instanceId in one
            // expression. With two instances already built, instanceCounter becomes 3 and this
            // instance's id is 3.
            instanceId = instanceCounter = instanceCounter + 1;
            // Writes a separator line and then a line stamped with the local time, so each new
            // instance starts its own section in the log.
            Log("--------------------------------------");
            Log(((string)(("Class PoKeysDevice initialized " + global::System.DateTime.Now))));
            // helperOptions already holds an object from its field initializer, which runs before
            // this constructor body. LoadOptions therefore receives a live object by reference and
            // may fill it or replace it.
            BufferCodec.NetworkHelper helper = new BufferCodec.NetworkHelper();
            helper.LoadOptions(ref helperOptions);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetDebugMode(bool nm)
        {
            debugEnabled = nm;
        }

        /// <summary>
        /// Passes this instance and the message to a LogHandler delegate. The constructor calls
        /// this method, so the delegate lookup must already work when the first instance is
        /// created.
        /// </summary>
        private void Log(string nm)
        {
            try
            {
                ((LogHandler)Module1.Invoke.Invoke(4131)).Invoke(this, nm);
                return;
            }
            catch
            {
                throw;
            }
        }

        private NetworkHelper.HelperOptions helperOptions = new NetworkHelper.HelperOptions();

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual int GetRetryLimit()
        {
            return 50;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual int GetPortCount()
        {
            return 8;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual DeviceKind GetDeviceKind()
        {
            return deviceInfo;
        }

        /// <summary>
        /// Same forwarding shape as RunStartup: the delegate receives only this and its int result
        /// is returned as is.
        /// </summary>
        public virtual int GetStatusCode2()
        {
            try
            {
                return ((GetCountDelegate)Module1.Invoke.Invoke(4132)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Passes nm straight to the delegate without checking its range here, so the delegate
        /// alone decides what an out-of-range port number does.
        /// </summary>
        public virtual PortStatus GetPortStatus(int nm)
        {
            try
            {
                return ((PortStatusHandler)Module1.Invoke.Invoke(4133)).Invoke(this, nm);
            }
            catch
            {
                throw;
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual int GetSelectedPort()
        {
            return selectedPort;
        }

        /// <summary>
        /// All three ints are passed by reference, so values the delegate writes appear in the
        /// caller's variables. The bool result is whatever the delegate returns.
        /// </summary>
        public virtual bool TryReadHeader(ref int nm, ref int on, ref int @or)
        {
            try
            {
                return ((ReadHeaderHandler)Module1.Invoke.Invoke(4134)).Invoke(this, ref nm, ref on, ref @or);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Both ints go to the delegate by value; only the bool result comes back.
        /// </summary>
        public virtual bool TryWritePair(int nm, int on)
        {
            try
            {
                return ((WritePairHandler)Module1.Invoke.Invoke(4135)).Invoke(this, nm, on);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Its int result feeds the parameterless GetErrorText, which casts it to ErrorCode.
        /// </summary>
        public virtual int ReadByteCode()
        {
            try
            {
                return ((ReadByteCodeHandler)Module1.Invoke.Invoke(4136)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string GetErrorText()
        {
            return GetErrorText(((ErrorCode)(ReadByteCode())));
        }

        /// <summary>
        /// Returns the delegate's text for the given code; the parameterless overload routes here
        /// too.
        /// </summary>
        public virtual string GetErrorText(ErrorCode nm)
        {
            try
            {
                return ((DeviceNameHandler)Module1.Invoke.Invoke(4137)).Invoke(this, nm);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The delegate receives only this and returns the text. Any device query happens inside
        /// it.
        /// </summary>
        public virtual string GetFirmwareVersion()
        {
            try
            {
                return ((FirmwareVersionHandler)Module1.Invoke.Invoke(4138)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same shape as GetFirmwareVersion, but with its own delegate type.
        /// </summary>
        public virtual string GetSerialNumber()
        {
            try
            {
                return ((SerialNumberHandler)Module1.Invoke.Invoke(4139)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The count comes entirely from the delegate. It is not derived from the fixed 128-entry
        /// length of the pin arrays.
        /// </summary>
        public virtual int GetPinCount()
        {
            try
            {
                return ((PinCountHandler)Module1.Invoke.Invoke(4140)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual int GetDefaultStatus()
        {
            return 0;
        }

        /// <summary>
        /// The answer comes from the delegate. This method does not read isOpen, isConnecting or
        /// the socket fields directly.
        /// </summary>
        public virtual bool IsConnected()
        {
            try
            {
                return ((ConnectedHandler)Module1.Invoke.Invoke(4141)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the delegate's string unchanged.
        /// </summary>
        public virtual string GetHostAddress()
        {
            try
            {
                return ((HostAddressHandler)Module1.Invoke.Invoke(4142)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// First of three TryGetCounters overloads, picked by parameter list: three ints, one
        /// ConnectionParams, or five ints. Each routes to its own delegate type.
        /// </summary>
        public virtual bool TryGetCounters(ref int nm, ref int on, ref int @or)
        {
            try
            {
                return ((CountersHandler)Module1.Invoke.Invoke(4143)).Invoke(this, ref nm, ref on, ref @or);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Passes the caller's ConnectionParams by reference, so the delegate may fill it in or
        /// replace it.
        /// </summary>
        public virtual bool TryGetCounters(ref ConnectionParams nm)
        {
            try
            {
                return ((RecordHandler)Module1.Invoke.Invoke(4144)).Invoke(this, ref nm);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same as the three-int overload, with two more by-reference outputs.
        /// </summary>
        public virtual bool TryGetCounters(ref int nm, ref int on, ref int @or, ref int pd, ref int pi)
        {
            try
            {
                return ((TimersHandler)Module1.Invoke.Invoke(4145)).Invoke(this, ref nm, ref on, ref @or, ref pd, ref pi);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the delegate's count. This method does not read lastErrorCode directly.
        /// </summary>
        public virtual int GetErrorCount()
        {
            try
            {
                return ((ErrorCountHandler)Module1.Invoke.Invoke(4146)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Strings cannot be changed in place, so the reference parameter is how new text reaches
        /// the caller. The delegate can replace the caller's string variable.
        /// </summary>
        public virtual bool TryGetText(ref string nm)
        {
            try
            {
                return ((TextHandler)Module1.Invoke.Invoke(4147)).Invoke(this, ref nm);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the delegate's int result unchanged.
        /// </summary>
        public virtual int GetBaudRate()
        {
            try
            {
                return ((BaudRateHandler)Module1.Invoke.Invoke(4148)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The caller's byte is passed by reference for the delegate to set. The bool result
        /// reports the delegate's outcome.
        /// </summary>
        public virtual bool TryGetByte(ref byte nm)
        {
            try
            {
                return ((ByteHandler)Module1.Invoke.Invoke(4149)).Invoke(this, ref nm);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Two bytes by reference, filled by one delegate call.
        /// </summary>
        public virtual bool TryGetBytePair(ref byte nm, ref byte on)
        {
            try
            {
                return ((BytePairHandler)Module1.Invoke.Invoke(4150)).Invoke(this, ref nm, ref on);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The byte goes in by value, so the caller's variable is never changed; only the bool
        /// comes back.
        /// </summary>
        public virtual bool TrySetByte(byte nm)
        {
            try
            {
                return ((SetByteHandler)Module1.Invoke.Invoke(4151)).Invoke(this, nm);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This getter and the five after it (address, host, port, label, serial) share one shape.
        /// The caller's string variable goes by reference and receives whatever the delegate
        /// assigns, and each uses its own delegate type.
        /// </summary>
        public virtual bool TryGetName(ref string nm)
        {
            try
            {
                return ((NameHandler)Module1.Invoke.Invoke(4152)).Invoke(this, ref nm);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryGetAddress(ref string nm)
        {
            try
            {
                return ((AddressHandler)Module1.Invoke.Invoke(4153)).Invoke(this, ref nm);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryGetHost(ref string nm)
        {
            try
            {
                return ((HostHandler)Module1.Invoke.Invoke(4154)).Invoke(this, ref nm);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryGetPort(ref string nm)
        {
            try
            {
                return ((PortHandler)Module1.Invoke.Invoke(4155)).Invoke(this, ref nm);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryGetLabel(ref string nm)
        {
            try
            {
                return ((GetStringDelegate)Module1.Invoke.Invoke(4156)).Invoke(this, ref nm);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryGetSerial(ref string nm)
        {
            try
            {
                return ((GetNameDelegate)Module1.Invoke.Invoke(4157)).Invoke(this, ref nm);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This getter and the byte getters that follow each pass a single byte by reference to a
        /// separate delegate type.
        /// </summary>
        public virtual bool TryGetFlag(ref byte nm)
        {
            try
            {
                return ((FlagHandler)Module1.Invoke.Invoke(4158)).Invoke(this, ref nm);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryGetMode(ref byte nm)
        {
            try
            {
                return ((GetFlagByteDelegate)Module1.Invoke.Invoke(4159)).Invoke(this, ref nm);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryGetLevel(ref byte nm)
        {
            try
            {
                return ((GetCountByteDelegate)Module1.Invoke.Invoke(4160)).Invoke(this, ref nm);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Three bytes by reference, so one delegate call can set all three of the caller's
        /// variables together.
        /// </summary>
        public virtual bool TryGetRgb(ref byte nm, ref byte on, ref byte @or)
        {
            try
            {
                return ((GetThreeBytesDelegate)Module1.Invoke.Invoke(4161)).Invoke(this, ref nm, ref on, ref @or);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryGetGain(ref byte nm)
        {
            try
            {
                return ((GainHandler)Module1.Invoke.Invoke(4162)).Invoke(this, ref nm);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// A bool passed by reference, which the delegate may set. This is separate from the bool
        /// the method returns.
        /// </summary>
        public virtual bool TryGetEnabled(ref bool nm)
        {
            try
            {
                return ((EnabledHandler)Module1.Invoke.Invoke(4163)).Invoke(this, ref nm);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same shape as TryGetEnabled, but with its own delegate type.
        /// </summary>
        public virtual bool TryGetActive(ref bool nm)
        {
            try
            {
                return ((ActiveHandler)Module1.Invoke.Invoke(4164)).Invoke(this, ref nm);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryGetPortNumber(ref byte nm)
        {
            try
            {
                return ((GetPortDelegate)Module1.Invoke.Invoke(4165)).Invoke(this, ref nm);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryGetPolarity(ref byte nm)
        {
            try
            {
                return ((GetByteRefDelegate)Module1.Invoke.Invoke(4166)).Invoke(this, ref nm);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Mixes a string, a byte and a bool, all by reference, so one call can return three
        /// related values.
        /// </summary>
        public virtual bool TryGetConfig(ref string nm, ref byte on, ref bool @or)
        {
            try
            {
                return ((ConfigHandler)Module1.Invoke.Invoke(4167)).Invoke(this, ref nm, ref on, ref @or);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// A string and a byte by reference, set in one delegate call.
        /// </summary>
        public virtual bool TryGetNamedValue(ref string nm, ref byte on)
        {
            try
            {
                return ((GetStringByteDelegate)Module1.Invoke.Invoke(4168)).Invoke(this, ref nm, ref on);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This send method and the three after it pass every byte by value. The caller learns only
        /// the bool result, and none of its variables change.
        /// </summary>
        public virtual bool TrySendFourBytes(byte nm, byte on, byte @or, byte pd)
        {
            try
            {
                return ((SendFourBytesHandler)Module1.Invoke.Invoke(4169)).Invoke(this, nm, on, @or, pd);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TrySendTwoBytes(byte nm, byte on)
        {
            try
            {
                return ((SendTwoBytesHandler)Module1.Invoke.Invoke(4170)).Invoke(this, nm, on);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TrySendThreeBytes(byte nm, byte on, byte @or)
        {
            try
            {
                return ((SendThreeBytesHandler)Module1.Invoke.Invoke(4171)).Invoke(this, nm, on, @or);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TrySendByte(byte nm)
        {
            try
            {
                return ((SendByteHandler)Module1.Invoke.Invoke(4172)).Invoke(this, nm);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This receive method and the next two each pass a single byte by reference for the
        /// delegate to fill.
        /// </summary>
        public virtual bool TryReceiveByte(ref byte nm)
        {
            try
            {
                return ((GetByteTwoDelegate)Module1.Invoke.Invoke(4173)).Invoke(this, ref nm);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryReceiveFlag(ref byte nm)
        {
            try
            {
                return ((GetByteThreeDelegate)Module1.Invoke.Invoke(4174)).Invoke(this, ref nm);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryReceiveValue(ref byte nm)
        {
            try
            {
                return ((GetByteFourDelegate)Module1.Invoke.Invoke(4175)).Invoke(this, ref nm);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// A single byte goes in by value and only the bool result comes back.
        /// </summary>
        public virtual bool TrySendCommand(byte nm)
        {
            try
            {
                return ((SendCommandHandler)Module1.Invoke.Invoke(4176)).Invoke(this, nm);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The array parameter is passed by reference. The delegate can swap in a different array,
        /// possibly of a different length, so callers should read the variable again after the call
        /// rather than keep the old reference.
        /// </summary>
        public virtual bool TrySendCommandData(byte nm, ref byte[] on)
        {
            try
            {
                return ((ReadBytesDelegate)Module1.Invoke.Invoke(4177)).Invoke(this, nm, ref on);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryReceiveCommand(ref byte nm)
        {
            try
            {
                return ((GetByteFiveDelegate)Module1.Invoke.Invoke(4178)).Invoke(this, ref nm);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Both the byte and the array are passed by reference, so the delegate can fill in the
        /// byte and supply an array of any length.
        /// </summary>
        public virtual bool TryReceiveCommandData(ref byte nm, ref byte[] on)
        {
            try
            {
                return ((GetByteArrayDelegate)Module1.Invoke.Invoke(4179)).Invoke(this, ref nm, ref on);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The first byte is input by value; the other four are passed by reference for the
        /// delegate to set.
        /// </summary>
        public virtual bool TrySendPacketFive(byte nm, ref byte on, ref byte @or, ref byte pd, ref byte pi)
        {
            try
            {
                return ((GetFiveBytesDelegate)Module1.Invoke.Invoke(4180)).Invoke(this, nm, ref on, ref @or, ref pd, ref pi);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// One byte goes in by value and one is passed by reference for the delegate to set.
        /// </summary>
        public virtual bool TrySendPacketTwo(byte nm, ref byte on)
        {
            try
            {
                return ((GetByteWithValueDelegate)Module1.Invoke.Invoke(4181)).Invoke(this, nm, ref on);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// One byte goes in by value and two are passed by reference for the delegate to set.
        /// </summary>
        public virtual bool TrySendPacketThree(byte nm, ref byte on, ref byte @or)
        {
            try
            {
                return ((GetTwoBytesDelegate)Module1.Invoke.Invoke(4182)).Invoke(this, nm, ref on, ref @or);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Three bytes go in by value; nothing returns to the caller but the bool.
        /// </summary>
        public virtual bool TrySendTriple2(byte nm, byte on, byte @or)
        {
            try
            {
                return ((SendTripleHandler)Module1.Invoke.Invoke(4183)).Invoke(this, nm, on, @or);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Four bytes go in by value, with its own delegate type separate from TrySendFourBytes.
        /// </summary>
        public virtual bool TrySendQuad(byte nm, byte on, byte @or, byte pd)
        {
            try
            {
                return ((SendQuadHandler)Module1.Invoke.Invoke(4184)).Invoke(this, nm, on, @or, pd);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Two bytes by value, with its own delegate type separate from TrySendTwoBytes.
        /// </summary>
        public virtual bool TrySendPair(byte nm, byte on)
        {
            try
            {
                return ((SendPairHandler)Module1.Invoke.Invoke(4185)).Invoke(this, nm, on);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This exchange method and the next two take one leading byte by value and pass the rest
        /// by reference for the delegate to set.
        /// </summary>
        public virtual bool TryExchangeThree(byte nm, ref byte on, ref byte @or)
        {
            try
            {
                return ((ExchangeThreeHandler)Module1.Invoke.Invoke(4186)).Invoke(this, nm, ref on, ref @or);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryExchangeFour(byte nm, ref byte on, ref byte @or, ref byte pd)
        {
            try
            {
                return ((ExchangeFourHandler)Module1.Invoke.Invoke(4187)).Invoke(this, nm, ref on, ref @or, ref pd);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryExchangePair(byte nm, ref byte on)
        {
            try
            {
                return ((ExchangePairHandler)Module1.Invoke.Invoke(4188)).Invoke(this, nm, ref on);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// All four arrays are passed by reference, so the delegate may replace any of them. A
        /// caller holding an older reference to one of these arrays will not see its replacement.
        /// </summary>
        public virtual bool TryExchangeBlocks(ref byte[] nm, ref byte[] on, ref byte[] @or, ref byte[] pd)
        {
            try
            {
                return ((ExchangeBlocksHandler)Module1.Invoke.Invoke(4189)).Invoke(this, ref nm, ref on, ref @or, ref pd);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// A single byte passed by reference, with its own delegate type.
        /// </summary>
        public virtual bool TryReadByte2(ref byte nm)
        {
            try
            {
                return ((GetByteSixDelegate)Module1.Invoke.Invoke(4190)).Invoke(this, ref nm);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same shape as TryReadByte2, but with a different delegate type.
        /// </summary>
        public virtual bool TryReadFlag(ref byte nm)
        {
            try
            {
                return ((GetByteSevenDelegate)Module1.Invoke.Invoke(4191)).Invoke(this, ref nm);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same four-array, by-reference signature as TryExchangeBlocks, but routed to a different
        /// delegate. Any of the four arrays may be replaced.
        /// </summary>
        public virtual bool TryReadBlocks(ref byte[] nm, ref byte[] on, ref byte[] @or, ref byte[] pd)
        {
            try
            {
                return ((GetDescriptorsDelegate)Module1.Invoke.Invoke(4192)).Invoke(this, ref nm, ref on, ref @or, ref pd);
            }
            catch
            {
                throw;
            }
        }
    }
}
