namespace Aircraft_Systems
{
	using System;
	using System.CodeDom.Compiler;
	using System.IO;
	using System.Collections.Generic;
	using System.Net;
	using System.Runtime.InteropServices;
	
	
	internal enum AxisOptions
	{
		
		aoENABLED = 1,
		
		aoINVERTED = 2,
		
		aoINTERNAL_PLANNER = 4,
		
		aoPOSITION_MODE = 8,
		
		aoINVERTED_HOME = 16,
		
		aoSOFT_LIMIT_ENABLED = 32,
		
		aoENABLED_MASKED = 128,
	}
	
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct NameRecord
	{
		
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=64)]
		public string Name;
		public uint Checksum;
	}
	
	internal enum PacketType
	{
		
		PKTTYPE_INITREQUEST = 0,
		
		PKTTYPE_DELETENOTIFY = 1,
		
		PKTTYPE_FLIGHTPLANFILE = 2,
		
		PKTTYPE_AUTOTUNE = 3,
		
		PKTTYPE_MENUUPDATE = 4,
		
		PKTTYPE_SELECTAIRPORT = 5,
		
		PKTTYPE_SELECTRUNWAY = 6,
		
		PKTTYPE_RADIOMESSAGE = 7,
	}
	
	[StructLayout(LayoutKind.Explicit, Pack=8)]
	internal struct RawValue
	{
		[FieldOffset(0)]
		public uint UnsignedValue;
		[FieldOffset(0)]
		public int IntValue;
		[FieldOffset(0)]
		public int IntBits;
		[FieldOffset(0)]
		public float FloatValue;
		[FieldOffset(0)]
		public double DoubleValue;
		[FieldOffset(0)]
		public UIntPair PairValue;
		[FieldOffset(0)]
		public DoubleSextet BlockValue;
		[FieldOffset(0)]
		public IndexedReference TimeValue;
		[FieldOffset(0)]
		public TimestampRecord ReferenceValue;
		[FieldOffset(0)]
		public SurfaceInfo ExtraValue;
	}
	
	public enum DateHandling
	{
		
		None = 0,
		
		DateTime = 1,
		
		DateTimeOffset = 2,
	}
	
	public interface ICduPageProvider
	{
		
		CduPageRow[] getCDUPage();
	}
	
	internal interface IBufferedChannel
	{
		
		bool Accept(BufferSegment segment);
		
		bool Reject(BufferSegment segment);
		
		void Write(byte[] buffer, int offset, int count);
		
		void Flush();
		
		int PendingCount
		{
			get;
		}
	}
	
	public enum ActionOption
	{
		
		RANDOM = 0,
	}
	
	public enum ReuseMode
	{
		
		Auto = 0,
		
		Reuse = 1,
		
		Replace = 2,
	}
	
	public enum LoadMode
	{
		
		Ignore = 0,
		
		Load = 1,
	}
	
	public interface ITypeBinder
	{
		
		Type ResolveType(string assemblyName, string typeName);
		
		void SplitTypeName(Type type, out string assemblyName, out string typeName);
	}
	
	internal enum ConnectResult
	{
		
		Unknown = 0,
		
		Timeout = 1,
		
		VersionMismatch = 2,
	}
	
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct NavStateRecord
	{
		
		public Vector3Double Position;
		public VectorRecord Orientation;
		public uint Flags;
		public int Index;
		public int Count;
		public float Latitude;
		public float Longitude;
		public float Altitude;
		public float Speed;
		public float VerticalSpeed;
	}
	
	internal struct PageBuffer
	{
		
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=27)]
		public PackedByteRecord[] Rows;
	}
	
	[GeneratedCode("simple-json", "1.0.0")]
	internal interface IJsonConverter
	{
		
		bool TrySerialize(object input, out object output);
		
		object Deserialize(object value, Type type);
	}
	
	internal enum PulseEngineCommand
	{
		
		GetStatus = 0,
		
		SetupPulseEngine = 1,
		
		GetAxisParameters = 2,
		
		SetAxisParameters = 3,
		
		SetPosition = 4,
		
		SetState = 5,
		
		Move = 6,
		
		ExternalOutputsGet = 7,
		
		ExternalOutputsSet = 8,
		
		FillBuffer = 9,
		
		ClearBuffer = 10,
		
		RebootEngine = 11,
		
		StartHoming = 12,
		
		StopHoming = 13,
		
		StartProbing = 14,
		
		StopProbing = 15,
		
		ConfigureThreading = 16,
	}
	
	internal enum TextAlignment
	{
		
		NONE = 0,
		
		LEFT = 1,
		
		RIGHT = 2,
		
		CENTER = 3,
		
		WATER = 4,
		
		A = 5,
		
		B = 6,
	}
	
	internal enum PlatformOs
	{
		
		Unknown = 0,
		
		Windows = 1,
		
		Linux = 2,
		
		Darwin = 3,
		
		FreeBSD = 4,
	}
	
	internal enum ExtensionLevel
	{
		
		Pure = 0,
		
		FSExtended = 1,
		
		GalbeRiaExtended = 2,
	}
	
	internal interface IWindowHost
	{
		
		void Show();
		
		void Open(StatusLight light, string text, bool force = false);
		
		void Close(bool force = false);
		
		bool IsActive
		{
			get;
		}
	}
	
	internal interface IBinaryChannel
	{
		
		byte[] ReceiveBytes();
		
		void SendBytes(byte[] buffer, int offset, int count);
		
		byte[] PendingBytes();
	}
	
	[Serializable]
	[StructLayout(LayoutKind.Explicit, Size=11)]
	public struct ControlInputs
	{
		
		[MarshalAs(UnmanagedType.U1)]
		[FieldOffset(0)]
		public bool PbTrimDn;
		
		[MarshalAs(UnmanagedType.U1)]
		[FieldOffset(1)]
		public bool PbTrimUp;
		
		[MarshalAs(UnmanagedType.U1)]
		[FieldOffset(2)]
		public bool PbAutoPilot;
		
		[MarshalAs(UnmanagedType.U1)]
		[FieldOffset(3)]
		public bool PbPushToTalk;
		
		[MarshalAs(UnmanagedType.U1)]
		[FieldOffset(4)]
		public bool autopilotOff;
		
		[MarshalAs(UnmanagedType.U1)]
		[FieldOffset(5)]
		public bool Reserved5;
		
		[MarshalAs(UnmanagedType.U1)]
		[FieldOffset(6)]
		public bool Reserved6;
		
		[MarshalAs(UnmanagedType.U1)]
		[FieldOffset(7)]
		public bool Drive_Fault;
		
		[FieldOffset(8)]
		public byte resByte;
		
		[FieldOffset(9)]
		public short resWord;
	}
	
	internal interface ITextCodec
	{
		
		string Encode(string text);
		
		string Decode(string text);
	}
	
	[Flags]
	internal enum TagFlags4
	{
		
		DEFAULT = 0,
		
		TAGGED = 1,
		
		UNBLOCK = 2,
	}
	
	[Flags]
	internal enum TagOptions
	{
		
		DEFAULT = 0,
		
		TAGGED = 1,
	}
	
	[Flags]
	internal enum BlockFlags
	{
		
		DEFAULT = 0,
		
		BLOCK = 1,
	}
	
	internal interface ILogger2
	{
		
		void Debug(string message, params object[] args);
		
		void Debug(Exception exception, string message, params object[] args);
		
		void Trace(string message, params object[] args);
		
		void Info(string message, params object[] args);
		
		void Warning(string message, params object[] args);
		
		void Warning(Exception exception, string message, params object[] args);
		
		void Error(string message, params object[] args);
		
		void Error(Exception exception, string message, params object[] args);
		
		void Log(LogLevel level, string message, params object[] args);
		
		void Log(LogLevel level, Exception exception, string message, params object[] args);
	}
	
	internal interface IHttpExchange
	{
		
		IHttpRequestBuilder Request
		{
			get;
			set;
		}
		
		string Content
		{
			get;
			set;
		}
		
		long ContentLength
		{
			get;
			set;
		}
		
		string ContentType
		{
			get;
			set;
		}
		
		string Accept
		{
			get;
			set;
		}
		
		HttpStatusCode StatusCode
		{
			get;
			set;
		}
		
		bool IsSuccess
		{
			get;
		}
		
		string ErrorMessage
		{
			get;
			set;
		}
		
		byte[] RawBytes
		{
			get;
			set;
		}
		
		Uri RequestUri
		{
			get;
			set;
		}
		
		string Charset
		{
			get;
			set;
		}
		
		IList<HttpHeader> Headers
		{
			get;
		}
		
		IList<IConfigSource> Cookies
		{
			get;
		}
		
		OperationResult Method
		{
			get;
			set;
		}
		
		string FileName
		{
			get;
			set;
		}
		
		Exception Error
		{
			get;
			set;
		}
		
		Version ProtocolVersion
		{
			get;
			set;
		}
	}
	
	internal interface IInitializable
	{
		
		void Initialize();
	}
	
	internal interface IJsonValueWriter
	{
		
		void WriteValue(JsonWriterState state, object value, TextWriter writer);
	}
	
	internal interface INamed
	{
		
		string Name
		{
			get;
		}
	}
	
	internal struct IndexedValue
	{
		public int Index;
		public DataValue Value;
	}
	
	internal enum RefreshMode2
	{
		
		NEVER = 0,
		
		ONCE = 1,
		
		VISUAL_FRAME = 2,
		
		ON_SET = 3,
		
		SECOND = 4,
	}
	
	internal enum PanelCommand
	{
		
		RESET = 0,
		
		SHOW = 1,
		
		HIDE = 2,
		
		TITLE = 3,
		
		OPTION = 4,
		
		CHOICE = 5,
	}
	
	internal enum AtcTextType
	{
		
		SIMCONNECT_ATC_TEXT_NONE = 0,
		
		SIMCONNECT_ATC_TEXT_ATC_USER = 1,
		
		SIMCONNECT_ATC_TEXT_USER_ATC = 2,
		
		SIMCONNECT_ATC_TEXT_ATC_AI = 3,
		
		SIMCONNECT_ATC_TEXT_AI_ATC = 4,
		
		SIMCONNECT_ATC_TEXT_ATIS = 5,
	}
	
	internal delegate void SettingChangedHandler(object o, string key, object value);
	
	internal enum TargetPlatform
	{
		
		AnyCpu = 0,
		
		X86 = 1,
		
		X64 = 2,
		
		Arm = 3,
		
		Arm64 = 4,
	}
	
	internal enum ParkingType
	{
		
		SIMCONNECT_PARKING_NONE = 0,
		
		SIMCONNECT_PARKING_PARKING = 1,
		
		SIMCONNECT_PARKING_N_PARKING = 2,
		
		SIMCONNECT_PARKING_NE_PARKING = 3,
		
		SIMCONNECT_PARKING_E_PARKING = 4,
		
		SIMCONNECT_PARKING_SE_PARKING = 5,
		
		SIMCONNECT_PARKING_S_PARKING = 6,
		
		SIMCONNECT_PARKING_SW_PARKING = 7,
		
		SIMCONNECT_PARKING_W_PARKING = 8,
		
		SIMCONNECT_PARKING_NW_PARKING = 9,
		
		SIMCONNECT_PARKING_GATE = 10,
		
		SIMCONNECT_PARKING_DOCK = 11,
		
		SIMCONNECT_PARKING_GATE_A = 12,
		
		SIMCONNECT_PARKING_GATE_B = 13,
		
		SIMCONNECT_PARKING_GATE_C = 14,
		
		SIMCONNECT_PARKING_GATE_D = 15,
		
		SIMCONNECT_PARKING_GATE_E = 16,
		
		SIMCONNECT_PARKING_GATE_F = 17,
		
		SIMCONNECT_PARKING_GATE_G = 18,
		
		SIMCONNECT_PARKING_GATE_H = 19,
		
		SIMCONNECT_PARKING_GATE_I = 20,
		
		SIMCONNECT_PARKING_GATE_J = 21,
		
		SIMCONNECT_PARKING_GATE_K = 22,
		
		SIMCONNECT_PARKING_GATE_L = 23,
		
		SIMCONNECT_PARKING_GATE_M = 24,
		
		SIMCONNECT_PARKING_GATE_N = 25,
		
		SIMCONNECT_PARKING_GATE_O = 26,
		
		SIMCONNECT_PARKING_GATE_P = 27,
		
		SIMCONNECT_PARKING_GATE_Q = 28,
		
		SIMCONNECT_PARKING_GATE_R = 29,
		
		SIMCONNECT_PARKING_GATE_S = 30,
		
		SIMCONNECT_PARKING_GATE_T = 31,
		
		SIMCONNECT_PARKING_GATE_U = 32,
		
		SIMCONNECT_PARKING_GATE_V = 33,
		
		SIMCONNECT_PARKING_GATE_W = 34,
		
		SIMCONNECT_PARKING_GATE_X = 35,
		
		SIMCONNECT_PARKING_GATE_Y = 36,
		
		SIMCONNECT_PARKING_GATE_Z = 37,
	}
	
	internal enum BsonType : sbyte
	{
		
		Number = 1,
		
		String = 2,
		
		Object = 3,
		
		Array = 4,
		
		Binary = 5,
		
		Undefined = 6,
		
		Oid = 7,
		
		Boolean = 8,
		
		Date = 9,
		
		Null = 10,
		
		Regex = 11,
		
		Reference = 12,
		
		Code = 13,
		
		Symbol = 14,
		
		CodeWScope = 15,
		
		Integer = 16,
		
		TimeStamp = 17,
		
		Long = 18,
		
		MinKey = -1,
		
		MaxKey = 127,
	}
	
	internal enum DensityLevel
	{
		
		VERY_SPARSE = 0,
		
		SPARSE = 1,
		
		NORMAL = 2,
		
		DENSE = 3,
		
		VERY_DENSE = 4,
		
		EXTREMELY_DENSE = 5,
	}
	
	internal enum OffsetKind
	{
		
		Unspecified = 0,
		
		Utc = 1,
		
		LocalWestOfUtc = 2,
		
		LocalEastOfUtc = 3,
	}
	
	internal enum NavAidType
	{
		
		AIRPORT = 0,
		
		WAYPOINT = 1,
		
		NDB = 2,
		
		VOR = 3,
		
		TACAN = 4,
		
		COUNT = 5,
	}
	
	internal enum ComparisonOperator
	{
		
		None = 0,
		
		Equals = 1,
		
		NotEquals = 2,
		
		Exists = 3,
		
		LessThan = 4,
		
		LessThanOrEquals = 5,
		
		GreaterThan = 6,
		
		GreaterThanOrEquals = 7,
		
		And = 8,
		
		Or = 9,
		
		RegexEquals = 10,
		
		StrictEquals = 11,
		
		StrictNotEquals = 12,
	}
	
	internal enum DeviceOption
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
		
		EstopMoveable = 59,
	}
	
	internal delegate void DeviceEventHandler(object sender, DeviceEventArgs e);
	
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct UIntPair
	{
		public uint Low;
		public uint High;
	}
	
	internal struct RgbColor
	{
		public byte Red;
		public byte Green;
		public byte Blue;
	}
	
	internal delegate void DataReceivedHandler(object source, DataReceivedEventArgs e);
	
	internal enum EncryptionMode
	{
		
		RSA = 0,
		
		Compatible = 1,
		
		None = 2,
	}
	
	internal delegate void PairCallback<T0, T1>(T0 t1, T1 t2);
	
	internal enum FileSystemKind : byte
	{
		
		Windows = 0,
		
		Unix = 3,
	}
}
