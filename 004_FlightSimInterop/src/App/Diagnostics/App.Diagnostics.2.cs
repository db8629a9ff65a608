/*
 * Declares shared enums, interfaces, one delegate and fixed-layout structs; none of them holds
 * code that runs, so all behavior lives in the types that implement, cast or marshal them. The
 * structs use MarshalAs attributes so the interop marshaler can copy them to and from unmanaged
 * memory, with byte arrays placed inline at fixed sizes. Several enums give explicit numbers or
 * single bits, so raw integers can be cast straight to them. The interfaces declare logging,
 * device session, parameter access, interpolation and collection contracts.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

namespace App.Diagnostics
{
	public enum DetailLevel
	{
		Simple,
		Full
	}

	/// <summary>
	/// Default is 0 implicitly and Never is set to 0, so both names denote the same value.
	/// AsNecessary follows Never and is 1, and Always is 2.
	/// </summary>
	internal enum RefreshPolicy
	{
		Default,
		Never = 0,
		AsNecessary,
		Always
	}

	internal enum OptionCode
	{
		Option0,
		Option1,
		Option2
	}

	internal interface IErrorLogger
	{
		void Error(string message, Exception exception, log4net.Core.ErrorCode errorCode);
		void Error(string message, Exception exception);
		void Error(string message);
	}

	internal interface ILogWriter3
	{
		void Debug(string format, params object[] args);
		void Debug(Exception exception, string format, params object[] args);
		void Info(string format, params object[] args);
		void Warn(string format, params object[] args);
		void Error(string format, params object[] args);
		void Error(Exception exception, string format, params object[] args);
		void Fatal(string format, params object[] args);
		void Fatal(Exception exception, string format, params object[] args);
		void Log(LogLevel level, string format, params object[] args);
		void Log(LogLevel level, Exception exception, string format, params object[] args);
	}

	internal interface ISessionHandler
	{
		void Handle(DeviceEventArgs args);
		void Reset();
	}

	internal interface IAttributeProvider
	{
		System.Collections.Generic.IList<Attribute> GetAttributes(bool inherit);
		System.Collections.Generic.IList<Attribute> GetAttributes(Type attributeType, bool inherit);
	}

	internal enum WrapMode
	{
		Tile,
		TileFlipX,
		TileFlipY,
		TileFlipXY,
		Clamp
	}

	internal interface IInterpolator
	{
		double Evaluate(CurveKind kind, double x, double y);
		double Derivative(CurveKind kind, double x, double y);
		double Tension
		{
			get;
		}

	}

	/// <summary>
	/// Flags lets members combine with OR. MapWrite has no initializer, so it takes the value after
	/// Query, 2; with MapRead 4, MapExecute 8 and SectionExtendSize 0x10, each low member is one
	/// bit. StandardRights is 983040, or 0xF0000, which sets bits 16 to 19 and never overlaps the
	/// low bits: Query | MapRead | StandardRights is 0xF0005.
	/// </summary>
	[Flags]
	internal enum SectionAccess : uint
	{
		StandardRights = 983040U,
		Query = 1U,
		MapWrite,
		MapRead = 4U,
		MapExecute = 8U,
		SectionExtendSize = 0x10
	}

	/// <summary>
	/// Each member is a single bit from 1 to 0x80, so several switches fit in one int, combined
	/// with OR and tested with AND.
	/// </summary>
	internal enum SwitchFlags
	{
		aoSWITCH_LIMIT_N = 1,
		aoSWITCH_LIMIT_P = 2,
		aoSWITCH_HOME = 4,
		aoSWITCH_COMBINED_LN_H = 8,
		aoSWITCH_COMBINED_LP_H = 0x10,
		aoSWITCH_INVERT_LIMIT_N = 0x20,
		aoSWITCH_INVERT_LIMIT_P = 0x40,
		aoSWITCH_INVERT_HOME = 0x80
	}

	public enum LoadMode
	{
		Ignore,
		Load
	}

	internal interface IReadinessCheck
	{
		bool IsReady();
		bool IsBusy();
	}

	internal enum HashKind
	{
		First,
		Second,
		Third
	}

	internal interface IReadOnlyItemList<T> : System.Collections.Generic.IEnumerable<T>, System.Collections.Generic.IReadOnlyList<T>, System.Collections.Generic.IReadOnlyCollection<T>, System.Collections.IEnumerable
	{
		ItemList<TOutput> ConvertAll<TOutput>(Func<T, TOutput> converter);
		void ForEach(Action<T> action);
		ItemList<T> GetRange(int index, int count);
		void AddRange(T[] items);
		void CopyTo(T[] array, int arrayIndex);
		void InsertRange(int index, T[] array, int arrayIndex, int count);
		bool Exists(Predicate<T> match);
		T Find(Predicate<T> match);
		ItemList<T> FindAll(Predicate<T> match);
		int FindIndex(Predicate<T> match);
		int FindIndex(int startIndex, Predicate<T> match);
		int FindIndex(int startIndex, int count, Predicate<T> match);
		T FindLast(Predicate<T> match);
		int FindLastIndex(Predicate<T> match);
		int FindLastIndex(int startIndex, Predicate<T> match);
		int FindLastIndex(int startIndex, int count, Predicate<T> match);
		bool TrueForAll(Predicate<T> match);
		int BinarySearch(T item);
		int BinarySearch(T item, System.Collections.Generic.IComparer<T> comparer);
		int BinarySearch(int index, int count, T item, System.Collections.Generic.IComparer<T> comparer);
	}

	/// <summary>
	/// Backed by byte, so a value fits in one byte; members are 0 to 3 in declaration order, and
	/// casting any other byte gives an unnamed value.
	/// </summary>
	internal enum SerialMode : byte
	{
		SERIAL_MODE_USB_DUAL_PORT,
		SERIAL_MODE_USB_CHAINED,
		SERIAL_MODE_UART_DETECT_BAUD_RATE,
		SERIAL_MODE_UART_FIXED_BAUD_RATE
	}

	internal enum JitKind
	{
		Default,
		LegacyJit,
		RyuJit,
		Llvm
	}

	internal enum SerializationFormat
	{
		Json,
		Xml
	}

	internal enum LinkDirection
	{
		Uplink,
		Downlink
	}

	internal enum MediaRangeKind
	{
		None,
		SubtypeMediaRange,
		AllMediaRange
	}

	internal interface ILogEventFormatter
	{
		void Format(System.IO.TextWriter writer, log4net.Core.LoggingEvent loggingEvent);
	}

	internal interface IDateFormatter
	{
		void WriteDate(DateTime dateTime, System.IO.TextWriter writer);
	}

	internal enum ErrorHandlingMode
	{
		Throw,
		Skip,
		Retry,
		InvokeErrorEvent
	}

	internal interface IResettable2
	{
		bool IsValid();
		void Validate();
	}

	/// <summary>
	/// Pack = 1 removes padding, so the marshaled block is 16 single bytes followed by four 24-byte
	/// arrays: 16 + 4 × 24 = 112 bytes, with ConfigArray1 at offset 16 and ConfigArray4 at offset
	/// 88.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct ConfigBlock
	{
		public byte ConfigByte01;
		public byte ConfigByte02;
		public byte ConfigByte03;
		public byte ConfigByte04;
		public byte ConfigByte05;
		public byte ConfigByte06;
		public byte ConfigByte07;
		public byte ConfigByte08;
		public byte ConfigByte09;
		public byte ConfigByte10;
		public byte ConfigByte11;
		public byte ConfigByte12;
		public byte ConfigByte13;
		public byte ConfigByte14;
		public byte ConfigByte15;
		public byte ConfigByte16;
		/// <summary>
		/// A default ConfigBlock leaves these arrays null. Each must hold exactly SizeConst
		/// elements when marshaled, because a length mismatch makes the marshaler throw.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
		public byte[] ConfigArray1;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
		public byte[] ConfigArray2;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
		public byte[] ConfigArray3;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
		public byte[] ConfigArray4;
	}

	/// <summary>
	/// There is no Pack setting, so default sequential layout aligns the ints. The bytes fill
	/// offsets 0 to 11, StatusInt1 to StatusInt3 sit at 12, 16 and 20, and StatusByte5 at 24 is
	/// padded out to a 28-byte size.
	/// </summary>
	internal struct StatusBlock
	{
		public byte StatusByte1;
		public byte StatusByte2;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] StatusBytes;
		public byte StatusByte3;
		public byte StatusByte4;
		public int StatusInt1;
		public int StatusInt2;
		public int StatusInt3;
		public byte StatusByte5;
	}

	internal enum TransportKind
	{
		Rte
	}

	/// <summary>
	/// Values are explicit and have gaps. Casting a raw number gives a named member only for 0, 1,
	/// 2, 5, 10 to 16, 20 and 30; any other number becomes an unnamed value that matches no case.
	/// </summary>
	internal enum AxisState
	{
		axSTOPPED = 0,
		axREADY = 1,
		axRUNNING = 2,
		axBUFFER = 5,
		axHOME = 10,
		axHOMINGSTART = 11,
		axHOMINGSEARCH = 12,
		axHOMINGBACK = 13,
		axPROBED = 14,
		axPROBESTART = 15,
		axPROBESEARCH = 16,
		axERROR = 20,
		axLIMIT = 30
	}

	/// <summary>
	/// Values are explicit and not consecutive, so only 0, 8 and 12 cast to named members.
	/// </summary>
	internal enum CompressionMethod
	{
		None = 0,
		Deflate = 8,
		BZip2 = 12
	}

	internal enum CompressionStrategy
	{
		Default,
		Filtered,
		HuffmanOnly
	}

	internal interface IXmlLoader
	{
		void ReadXml(System.Xml.XmlElement element);
	}

	public enum OperatingMode
	{
		NORMAL,
		SETUP,
		LIGHTTEST
	}

	/// <summary>
	/// Every field is byte-sized, so no padding is added. The layout is four bytes, two 16-byte
	/// arrays at offsets 4 and 20, and KeyByte5 and KeyByte6 at 36 and 37, for 38 bytes.
	/// </summary>
	internal struct KeyBlock
	{
		public byte KeyByte1;
		public byte KeyByte2;
		public byte KeyByte3;
		public byte KeyByte4;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public byte[] KeyArray1;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public byte[] KeyArray2;
		public byte KeyByte5;
		public byte KeyByte6;
	}

	/// <summary>
	/// Holds a raw handle number next to a SafeFileHandle. Copying the struct copies the reference
	/// to the same SafeFileHandle, so disposing it through one copy affects every copy, while the
	/// nint is just a number that nothing here releases.
	/// </summary>
	internal struct FileHandleInfo
	{
		internal nint NativeHandle;
		internal SafeFileHandle FileHandle;
		internal int Flags;
	}

	public enum ValueSource
	{
		String,
		Symbol,
		DefaultValue
	}

	internal enum VersionTag
	{
		version = 8
	}

	/// <summary>
	/// Pack = 1 with four byte fields gives exactly 4 bytes, with Component1 at offset 0 through
	/// Component4 at offset 3.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct ColorBlock
	{
		public byte Component1;
		public byte Component2;
		public byte Component3;
		public byte Component4;
	}

	/// <summary>
	/// access_analogIn has no initializer and takes 2, the value after access_IO. Every member is
	/// then a distinct single bit up to 0x2000, so a set of capabilities combines with OR into one
	/// int.
	/// </summary>
	internal enum AccessFlags
	{
		access_IO = 1,
		access_analogIn,
		access_PWMOut = 4,
		access_MatrixKB = 8,
		access_I2CMatrixKB = 0x10,
		access_I2CMatrixKBLED = 0x20,
		access_LEDMatrix = 0x40,
		access_PoExtBus = 0x80,
		access_Encoders = 0x100,
		access_Counters = 0x200,
		access_LCD = 0x400,
		access_Sensors = 0x800,
		access_PoIL = 0x1000,
		access_PoILcore = 0x2000
	}
	
	internal interface ICodec : IChainable
	{
		void Add(IChainable item);
		string Convert(string input);
	}

	internal interface ICountable
	{
		int ItemCount
		{
			get;
		}

	}

	internal interface IArrayHolder
	{
		Array Items
		{
			get;
		}

	}

	public interface IPropertyAccessor2
	{
		object GetValue(object target, string name);
		string ToDisplayString(object target, object value);
		bool AreEqual(object first, object second);
		void SetValue(object target, string name, object value);
	}

	public enum ReadMode
	{
		Default,
		ReadAhead,
		Ignore
	}

	internal interface IParameterAccessor
	{
		void WriteParameter(Pololu.Jrk.jrkParameter parameter, uint value);
		uint ReadParameter(Pololu.Jrk.jrkParameter parameter);
	}

	internal enum CipherMode
	{
		Encrypt,
		Decrypt
	}

	internal enum CompressionDirection
	{
		Compress,
		Decompress
	}

	public enum OrderMode
	{
		RANDOM
	}

	internal enum FeedbackMode : byte
	{
		FEEDBACK_MODE_NONE,
		FEEDBACK_MODE_ANALOG,
		FEEDBACK_MODE_TACHOMETER
	}

	/// <summary>
	/// Key fills offsets 0 to 7 and Length follows at offset 8, already 4-aligned, for a 12-byte
	/// block. A default instance leaves Key null.
	/// </summary>
	internal struct RecordHeader
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Key;
		public int Length;
	}

	internal interface IComparerProvider2<in T>
	{
		System.Collections.Generic.IEqualityComparer<T> Comparer
		{
			get;
		}

	}

	internal interface IInitializable
	{
		void Initialize();
	}

	public enum OnErrorPolicy
	{
		Ignore,
		Error
	}

	/// <summary>
	/// Values rise in declaration order from Debug 0 to Fatal 4, so numeric comparison follows the
	/// order in which the members are declared.
	/// </summary>
	internal enum LogLevel
	{
		Debug,
		Info,
		Warn,
		Error,
		Fatal
	}

	/// <summary>
	/// The seven U1 flags take offsets 0 to 6 and Payload takes 7 to 19. That puts IntValue1 at
	/// offset 20, already 4-aligned, and IntValue2 at 24, for 28 bytes.
	/// </summary>
	internal struct DeviceReport
	{
		[MarshalAs(UnmanagedType.U1)]
		public byte Flag1;
		[MarshalAs(UnmanagedType.U1)]
		public byte Flag2;
		[MarshalAs(UnmanagedType.U1)]
		public byte Flag3;
		[MarshalAs(UnmanagedType.U1)]
		public byte Flag4;
		[MarshalAs(UnmanagedType.U1)]
		public byte Flag5;
		[MarshalAs(UnmanagedType.U1)]
		public byte Flag6;
		[MarshalAs(UnmanagedType.U1)]
		public byte Flag7;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
		public byte[] Payload;
		[MarshalAs(UnmanagedType.I4)]
		public int IntValue1;
		[MarshalAs(UnmanagedType.I4)]
		public int IntValue2;
	}

	internal interface ISetIndex
	{
		void SetPriority(int priority);
	}

	internal enum ArchiveSource
	{
		None,
		FileSystem,
		Stream,
		ZipFile,
		WriteDelegate,
		JitStream,
		ZipOutputStream
	}

	internal interface INode
	{
		INode Left
		{
			get;
		}

		INode Right
		{
			get;
		}

	}

	/// <summary>
	/// The new Left and Right hide the non-generic ones, so an implementer must supply both pairs,
	/// and callers holding an INode get the non-generic pair. Because T is covariant, an
	/// INode&lt;string&gt; can be used as an INode&lt;object&gt;.
	/// </summary>
	internal interface INode<out T> : INode
	{
		new INode<T> Left
		{
			get;
		}

		new INode<T> Right
		{
			get;
		}

	}

	/// <summary>
	/// Layout follows declaration order, not the names. Buffer takes offsets 0 to 99, Trailer 100
	/// to 109, Header 110 to 113, then Status at 114 and Mode at 115, for 116 bytes.
	/// </summary>
	internal struct BufferBlock
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
		public byte[] Buffer;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
		public byte[] Trailer;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public byte[] Header;
		public byte Status;
		public byte Mode;
	}

	/// <summary>
	/// Backed by byte, with members 0 to 2 in declaration order.
	/// </summary>
	internal enum PerrorMode : byte
	{
		PERROR_ADVANCED_UPDATE,
		PERROR_BASIC_UPDATE,
		PERROR_PERIOD
	}

	internal enum DeviceCommand
	{
		GetState,
		SetState,
		ReadMemory,
		WriteMemory
	}

	internal enum CustomCapKind
	{
		None = 0,
		Path = 1,
		AdjustableArrow = 2
	}

	/// <summary>
	/// SMTO_NORMAL is 0 and sets no bit, so OR with it changes nothing, and HasFlag(SMTO_NORMAL)
	/// returns true for every value.
	/// </summary>
	[Flags]
	internal enum SendTimeoutFlags : uint
	{
		SMTO_NORMAL = 0U,
		SMTO_BLOCK = 1U,
		SMTO_ABORTIFHUNG = 2U,
		SMTO_NOTIMEOUTIFNOTHUNG = 8U
	}

	internal interface IDeviceSession
	{
		void Connect();
		void Send(SessionRequest request);
		void Disconnect();
		bool TryExecute(CommandContext context, string command);
	}

	public enum EscapeMode
	{
		Default,
		EscapeNonAscii,
		EscapeHtml
	}

	internal delegate void ChangeEventHandler2(object sender, ChangeEventArgs e);

	/// <summary>
	/// Each member is a single bit from 1 to 0x10, so several mapping options combine with OR into
	/// one int.
	/// </summary>
	internal enum KeyMappingFlags
	{
		enableKeyMapping = 1,
		directKeyMapping = 2,
		macroKeyMapping = 4,
		continuousMacroMapping = 8,
		repeatedKeyMapping = 0x10
	}
	
	internal interface IArrayStore<T>
	{
		T[] Allocate(int size);
		void Restore(T[] array);
	}

	/// <summary>
	/// Each member is a distinct power of two from 1 to 0x4000000, with gaps between them. Casting
	/// any number not listed gives an unnamed value.
	/// </summary>
	internal enum CommandCode
	{
		GetDeviceData = 1,
		GetPinConfiguration = 32,
		SetPinConfiguration = 64,
		GetPeripheralConfiguration = 128,
		SetPeripheralConfiguration = 256,
		GetDigitalPinValues = 1024,
		SetDigitalPinValues = 2048,
		GetAnalogPinValues = 0x8000,
		GetEncoderValues = 0x10000,
		GetDigitalCounterValues = 0x20000,
		SetPWMOutputs = 0x40000,
		SetEncoderValues = 0x80000,
		GetMatrixKeyboardConfiguration = 0x100000,
		SetMatrixKeyboardConfiguration = 0x200000,
		GetMatrixKeyboardKeysStatus = 0x400000,
		SetMatrixLEDconf = 0x800000,
		SetMatrixLEDstat = 0x1000000,
		LCD = 0x2000000,
		poExtBusSet = 0x4000000
	}
}
