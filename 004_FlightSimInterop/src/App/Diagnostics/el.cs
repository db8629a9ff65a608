/*
 * Declares only contracts and data shapes: interfaces, enums, delegates and structs, with no
 * method bodies, so nothing here runs on its own and no call order is set. Several structs
 * describe fixed-size binary records for marshalling, and their array sizes and packing set the
 * byte layout that readers and writers of those records must agree on. Many enums start at zero,
 * so a default-initialised field takes the first member.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace App.Diagnostics
{
	/// <summary>
	/// IsSuccess has no setter, so an implementation works it out rather than storing it. Messages
	/// and Entries are also get-only lists, so callers add to the list they are given instead of
	/// replacing it.
	/// </summary>
	interface IResponseResult
	{
		RequestInfo Request { get; set; }

		string Description { get; set; }

		long Timestamp { get; set; }

		string Content { get; set; }

		string Label { get; set; }

		HttpStatusCode StatusCode { get; set; }

		bool IsSuccess { get; }

		string ErrorText { get; set; }

		byte[] Payload { get; set; }

		Uri Location { get; set; }

		string RequestId { get; set; }

		IList<ErrorMessage> Messages { get; }

		IList<RecordSource> Entries { get; }

		ResultContext Options { get; set; }

		string Reason { get; set; }

		Exception Failure { get; set; }

		Version FirmwareVersion { get; set; }
	}

    /// <summary>
    /// Apart from zero, each value is a single bit, so values can be ORed together. The enum has no
    /// Flags attribute, so ToString on a combination prints a number instead of names.
    /// </summary>
    enum PinFunction : int
    {
        pinRestricted = 0,
        pinNotAvailable = 0x1,
        digitalInput = 0x2,
        digitalOutput = 0x4,
        analogInput = 0x8,
        analogOutput = 0x10,
        triggeredInput = 32,
        digitalCounter = 64,
        invertPin = 128,
        PWMoutput = 256,
        MF_AnalogInput = 512
    }

	/// <summary>
	/// With Pack = 1 there is no padding, so Marshal.SizeOf gives 55 + 1 + 1 = 57 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	struct ConfigPacket
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 55)]
		public byte[] Buffer;
		public byte Mode;
		public byte Checksum;
	}

	interface IPacketHandler
    {
        void Handle(PacketData packet);
    }

	/// <summary>
	/// The codes are not contiguous (0x85 is absent, and 0x90 and 255 stand apart), so casting an
	/// arbitrary byte to this type can give an unnamed value.
	/// </summary>
	enum RequestCode : int
    {
        REQUEST_GET_PARAMETER = 0x81,
        REQUEST_SET_PARAMETER = 0x82,
        REQUEST_GET_VARIABLES = 0x83,
        REQUEST_SET_TARGET = 132,
        REQUEST_CLEAR_ERRORS = 134,
        REQUEST_MOTOR_OFF = 135,
        REQUEST_REINITIALIZE = 0x90,
        REQUEST_START_BOOTLOADER = 255
    }

	/// <summary>
	/// Each operation returns a list, and the contract does not say the receiver changes, so
	/// callers should keep the returned instance.
	/// </summary>
	interface IChainList<T> : IEnumerable<T>, IEnumerable
    {
        IChainList<T> Copy();

        IChainList<T> Append(T item);

        IChainList<T> Normalize();

        T Last();
    }

	interface IResettable
    {
        void Reset();
    }

	/// <summary>
	/// Single-bit values meant for combining; bit 64 is unused and there is no Flags attribute.
	/// </summary>
	enum AxisOptions : int
    {
        aoENABLED = 1,
        aoINVERTED = 2,
        aoINTERNAL_PLANNER = 4,
        aoPOSITION_MODE = 8,
        aoINVERTED_HOME = 16,
        aoSOFT_LIMIT_ENABLED = 32,
        aoENABLED_MASKED = 128
    }

	interface IAssemblyLoader
    {
        TypeReference LoadAssembly(Assembly assembly);

        TypeReference LoadAssembly(string assemblyName);

        TypeReference LoadType(Assembly assembly, Type type);

        TypeReference LoadType(string assemblyName, Type type);

        bool IsLoaded(string assemblyName);

        TypeReference[] GetAllTypes();
    }

    public delegate void StreamingCallback(object o, StreamingContext context);

    interface IMessageHandler
    {
        void Process(IGraphicsContext context);
    }

    /// <summary>
    /// Unlike ConfigPacket this has no StructLayout attribute, so it gets the default sequential
    /// layout with default packing, and padding may appear between members depending on their
    /// types.
    /// </summary>
    struct DeviceConfiguration
	{
		public DeviceHeader Header;
        /// <summary>
        /// Pins has 55 entries, the same count as ConfigPacket.Buffer; changing any SizeConst here
        /// shifts the offset of every later field.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 55)]
        public PinSetting[] Pins;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
		public PackedRecord[] Counters;
		public ReportBuffer Encoders;
		public DeviceRecord Macros;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public PacketHeader[] Joysticks;
		public ConfigBlock Network;
		public byte Reserved1;
		public byte Reserved2;
		public byte Reserved3;
		public byte Reserved4;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
		public byte[] Signature;
	}

	/// <summary>
	/// Matches takes only the item; TContext appears in no member, so it serves only to tell
	/// instantiations apart.
	/// </summary>
	interface IFilter<TContext, TItem>
	{
		bool Matches(TItem item);
	}

    /// <summary>
    /// Values run without gaps from 0 to 59, so the 60 sections can index an array of that length
    /// directly.
    /// </summary>
    enum ConfigSection : int
    {
        KeyMapping = 0,
        TriggeredKeyMapping = 1,
        KeyRepeatDelay = 2,
        DigitalCounters = 3,
        JoystickButtonAxisMapping = 4,
        JoystickAnalogToDigitalMapping = 5,
        Encoders = 6,
        FastEncoders = 7,
        Macros = 8,
        MatrixKeyboard = 9,
        MatrixKeyboardTriggeredMapping = 10,
        PoNETMatrixKeyboard = 11,
        PWM = 12,
        LCD = 13,
        MatrixLED = 14,
        ConnectionSignal = 15,
        PoExtBus = 16,
        PoNET = 17,
        AnalogInputs = 18,
        AnalogFiltering = 19,
        InitOutputsStart = 20,
        protI2C = 21,
        prot1wire = 22,
        AdditionalOptions = 23,
        LoadStatus = 24,
        CustomDeviceName = 25,
        PoTLog27support = 26,
        UltraFastEncoders = 27,
        SensorList = 28,
        WebInterface = 29,
        FailSafeSettings = 30,
        JoystickHATswitch = 31,
        UniversalReportServer = 32,
        ConfigurableDevicePID = 33,
        Cosm = 34,
        DigitalIOStartupValues = 35,
        PoIL = 36,
        FastUSBInterface = 37,
        SensorFailsafeSettings = 38,
        PulseEnginev2 = 39,
        Selectable10kPullUp = 40,
        MultiFunctionAnalogInput = 41,
        EasySensors = 42,
        CustomSensorUnits = 43,
        WebInterfaceEx = 44,
        LongDeviceName = 45,
        LCDprimary = 46,
        LCDsecondary = 47,
        USBDelayedStart = 48,
        RTC = 49,
        RTC_DST = 50,
        PPM_Decode = 51,
        MCS = 52,
        PE_BacklashCompensation = 53,
        MiscUSBSettings = 54,
        PoStepInterface = 55,
        DACOutput = 56,
        Modbus = 57,
        ConfigurableUSBInterfaces = 58,
        EstopMoveable = 59
    }

    public interface IRefreshable
    {
        void Refresh();
    }

    enum SlotKind : int
    {
        First = 0,
        Second = 1,
        Third = 2
    }

    /// <summary>
    /// Marshals as exactly 27 RecordHeader entries, whatever length the managed array has.
    /// </summary>
    struct RecordTable
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 27)]
		public RecordHeader[] Items;
	}

	interface IComponentFactory
    {
        IActionTarget GetFactory(Type type);
    }

    interface IActionTarget
    {
        void Accept(IFilterable item);

        void Activate();

        bool IsEnabled { get; }

        string Key { get; }
    }

    /// <summary>
    /// AsIs is the implicit zero, so an unset NamingPolicy means names stay unchanged.
    /// </summary>
    enum NamingPolicy : int
    {
        AsIs,
        CamelCase,
        LowerCase,
        PascalCase
    }

    /// <summary>
    /// Three floats with no padding make 12 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct Vector3Data
    {
        public float X;
        public float Y;
        public float Z;
    }

    /// <summary>
    /// Flags makes combinations print as comma-separated names. The lowest member is 1, so the zero
    /// value has no name and shows as "0".
    /// </summary>
    [Flags]
    enum MemoryProtection : uint
    {
        NoAccess = 0x1U,
        Readonly = 0x2U,
        ReadWrite = 0x4U,
        WriteCopy = 0x8U,
        Execute = 0x10U,
        ExecuteRead = 0x20U,
        ExecuteReadWrite = 0x40U,
        ExecuteWriteCopy = 0x80U,
        Guard = 0x100U,
        NoCache = 0x200U,
        WriteCombine = 0x400U
    }

    /// <summary>
    /// The in modifier makes the type contravariant: a provider for a base type can be used where a
    /// provider for a derived type is expected.
    /// </summary>
    interface IComparerProvider<in T>
	{
		IComparer<T> Comparer { get; }
	}

	interface ITimestampFactory
    {
        TimestampValue Create(double value);

        TimestampValue Create(DateTime value);
    }

    /// <summary>
    /// The null result gives a third outcome besides true and false, so callers must handle it
    /// separately.
    /// </summary>
    delegate bool? NullableBoolProvider();

    /// <summary>
    /// Const fields are copied into the code that uses them at compile time, so changing these
    /// strings needs dependents rebuilt too.
    /// </summary>
    struct TypeCodes
    {
		public const string PrimaryCode = "s";
		public const string SecondaryCode = "u";
	}

    /// <summary>
    /// T appears nowhere in the signature; the arguments arrive untyped through params.
    /// </summary>
    delegate object ArgumentInvoker<T>(params object[] args);

    delegate void ChangeHandler(object source, ChangeArgs e);

    interface IValueProvider
    {
        object GetValue();
    }

    enum TargetArchitecture : int
    {
        AnyCpu = 0,
        X86 = 1,
        X64 = 2,
        Arm = 3,
        Arm64 = 4
    }

    enum NullCheckKind : int
    {
        IS_TRUE = 0,
        IS_FALSE = 1,
        IS_NULL = 2,
        IS_NOT_NULL = 3
    }

    /// <summary>
    /// Throw is zero, so a default-initialised mode throws rather than overwriting.
    /// </summary>
    enum FileOverwriteMode : int
    {
        Throw = 0,
        OverwriteSilently = 1,
        DoNotOverwrite = 2,
        InvokeExtractProgressEvent = 3
    }

    delegate void SettingChangedHandler(object o, string key, object value);

    /// <summary>
    /// Unknown is the implicit zero, so an unset value reads as Unknown.
    /// </summary>
    enum PlatformKind : int
    {
        Unknown,
        Windows,
        Linux,
        Darwin,
        FreeBSD
    }

    interface IStatusReporter
    {
        bool IsReady();

        string GetStatusText();
    }

    interface ILogWriter2
    {
        void Write(string source, string message);

        void Write(string source, Exception exception);
    }

    /// <summary>
    /// Initializing is zero, so a fresh state reads as still initialising until it is set to Error
    /// or Valid.
    /// </summary>
    enum InitializationState : int
    {
        Initializing,
        Error,
        Valid
    }

    interface IHttpRequestSender
    {
        /// <summary>
        /// The response type is passed as a runtime Type instead of a generic argument, and the
        /// call returns its result synchronously.
        /// </summary>
        HttpResponseResult SendRequest(Type responseType, HttpRequestMessage request, IEnumerable<HttpHeaderEntry> headers);
    }

    interface INamed
    {
		string Name { get; set; }
	}

	struct DeviceInfoStrings
    {
        public string Primary;
        public string Secondary;
        public string Version;
    }

	/// <summary>
	/// TryFindValue returns the stored key that is equal to the lookup key, not the value, which
	/// matters when key equality ignores some details such as case.
	/// </summary>
	interface IImmutableMap<TKey, TValue> : IReadOnlyDictionary<TKey, TValue>, IReadOnlyCollection<KeyValuePair<TKey, TValue>>, IEnumerable<KeyValuePair<TKey, TValue>>, IEnumerable
    {
        IImmutableMap<TKey, TValue> Copy();

        IImmutableMap<TKey, TValue> Add(TKey key, TValue value);

        IImmutableMap<TKey, TValue> AddRange(IEnumerable<KeyValuePair<TKey, TValue>> pairs);

        IImmutableMap<TKey, TValue> Set(TKey key, TValue value);

        IImmutableMap<TKey, TValue> SetRange(IEnumerable<KeyValuePair<TKey, TValue>> items);

        IImmutableMap<TKey, TValue> RemoveRange(IEnumerable<TKey> keys);

        IImmutableMap<TKey, TValue> Remove(TKey key);

        bool HasEntry(KeyValuePair<TKey, TValue> pair);

        bool TryFindValue(TKey equalKey, out TKey actualKey);
    }

    /// <summary>
    /// ResolveType and SplitTypeName work as a pair: names produced by SplitTypeName for a type
    /// should resolve back to that type.
    /// </summary>
    public interface ITypeBinder
    {
        Type ResolveType(string assemblyName, string typeName);

        void SplitTypeName(Type serializedType, out string assemblyName, out string typeName);
    }

    /// <summary>
    /// nint keeps the parameter pointer-sized on both 32-bit and 64-bit processes.
    /// </summary>
    delegate void TimerWaitCallback(nint lpParameter, int TimerOrWaitFired);

    enum NullValueHandlingMode : int
    {
        Default,
        AllowNull,
        Always,
        DisallowNull
    }

    delegate void PairHandler<TFirst, TSecond>(TFirst t1, TSecond t2);

    /// <summary>
    /// The Description attributes hold the operator symbols; code reads them through reflection, so
    /// editing a symbol changes what such code displays.
    /// </summary>
    enum ComparisonOperator : int
    {
        [Description(">")]
        GreaterThan = 0,
        [Description(">=")]
        GreaterThanOrEqualTo = 1,
        [Description("<")]
        LesserThan = 2,
        [Description("<=")]
        LesserThanOrEqualTo = 3,
        [Description("=")]
        EqualTo = 4,
        [Description("!=")]
        NotEqualTo = 5
    }

    /// <summary>
    /// Backed by byte so the value fits in one byte; the first member is zero and is the default.
    /// </summary>
    enum MotorPwmFrequency : byte
    {
        MOTOR_PWM_FREQUENCY_20 = 0,
        MOTOR_PWM_FREQUENCY_5 = 1
    }
}
