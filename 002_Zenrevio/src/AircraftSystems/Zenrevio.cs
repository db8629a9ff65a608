/*
 * Declares the enums, interop structs and interfaces shared by the aircraft hardware code, plus
 * four proxy classes derived from _LI9jPorD7ZHYJIdludVjIUMiCnd. The proxies hold no logic of their
 * own. Each dispatching member asks Module1.Invoke.Invoke for the delegate under a fixed integer
 * id, casts it to the matching nested handler type and calls it with the instance and its
 * arguments. Every proxy constructor stores the new instance in _zm5wcLvlIi9mHBqItbmgDfKuQn2, and
 * each proxy overrides _ji1BPR3RATBLtDD5sqDdEZ9fefr to return a string that Module1 yields for a
 * fixed key.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	/// <summary>
	/// Backed by byte, so the four modes take the values 0 to 3 and fit in one byte wherever the
	/// mode is stored or sent.
	/// </summary>
	internal enum SerialMode : byte
	{
		SERIAL_MODE_USB_DUAL_PORT,
		SERIAL_MODE_USB_CHAINED,
		SERIAL_MODE_UART_DETECT_BAUD_RATE,
		SERIAL_MODE_UART_FIXED_BAUD_RATE
	}
	public interface IHardwareState
	{
		bool IsReady();

		bool IsBusy();
	}
	/// <summary>
	/// The members are distinct powers of two, so both can be set together; UsesAsyncCompletion |
	/// RepresentsBlockCompletion gives 3, and None (0) means neither.
	/// </summary>
	[Flags]
	internal enum CompletionFlags : byte
	{
		None = 0,
		UsesAsyncCompletion = 1,
		RepresentsBlockCompletion = 2
	}
	/// <summary>
	/// Has no explicit StructLayout, so the struct default of sequential layout applies; Payload is
	/// marshalled inline as exactly 8 bytes, so the array must have that length when the struct
	/// crosses to native code.
	/// </summary>
	internal struct DeviceStateBlock
	{
		public byte Mode;

		public byte Channel;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Payload;

		public byte Checksum;

		public byte Length;

		public int Timestamp;

		public int Sequence;

		public int Reserved;

		public byte Flags;
	}
	internal interface IXmlConfigurable
	{
		void ReadXmlConfig(System.Xml.XmlElement e);
	}
	internal enum PatternLeg
	{
		NONE,
		DOWNWIND,
		CROSSWIND,
		SHORT_FINAL,
		FINAL,
		BASE,
		UPWIND
	}
	/// <summary>
	/// Not marked [Flags], but the values are single bits; access_analogIn has no explicit value
	/// and takes 2 from the previous member's 1 + 1, which keeps the bit sequence unbroken.
	/// </summary>
	internal enum IoAccessFlags
	{
		access_IO = 1,
		access_analogIn,
		access_PWMOut = 4,
		access_MatrixKB = 8,
		access_I2CMatrixKB = 16,
		access_I2CMatrixKBLED = 32,
		access_LEDMatrix = 64,
		access_PoExtBus = 128,
		access_Encoders = 256,
		access_Counters = 512,
		access_LCD = 1024,
		access_Sensors = 2048,
		access_PoIL = 4096,
		access_PoILcore = 8192
	}
	/// <summary>
	/// Each scene category has a cast bit and a receive bit side by side, cast on the lower bit;
	/// CLOUDS_CAST has no receive partner, so 0x2000 stays unused.
	/// </summary>
	[Flags]
	internal enum ObjectCastFlags
	{
		INTERIOR_CAST = 1,
		INTERIOR_RECEIVE = 2,
		EXTERIOR_CAST = 4,
		EXTERIOR_RECEIVE = 8,
		SIMOBJECTS_CAST = 0x10,
		SIMOBJECTS_RECEIVE = 0x20,
		TERRAIN_CAST = 0x40,
		TERRAIN_RECEIVE = 0x80,
		VEGETATION_CAST = 0x100,
		VEGETATION_RECEIVE = 0x200,
		BUILDINGS_CAST = 0x400,
		BUILDINGS_RECEIVE = 0x800,
		CLOUDS_CAST = 0x1000
	}
	/// <summary>
	/// The values follow the ZIP compression method codes, where 8 is Deflate and 12 is BZip2, so
	/// they can be written straight into an archive header.
	/// </summary>
	internal enum CompressionMethod
	{
		None = 0,
		Deflate = 8,
		BZip2 = 12
	}
	internal enum FormatVersion
	{
		version = 8
	}
	public enum TestMode
	{
		NORMAL,
		SETUP,
		LIGHTTEST
	}
	/// <summary>
	/// The numbering has gaps: axBUFFER is 5, and axHOMINGSTART through axPROBESEARCH count on from
	/// axHOME = 10 as 11 to 16, before axERROR at 20 and axLIMIT at 30.
	/// </summary>
	internal enum AxisState
	{
		axSTOPPED,
		axREADY,
		axRUNNING,
		axBUFFER = 5,
		axHOME = 10,
		axHOMINGSTART,
		axHOMINGSEARCH,
		axHOMINGBACK,
		axPROBED,
		axPROBESTART,
		axPROBESEARCH,
		axERROR = 20,
		axLIMIT = 30
	}
	/// <summary>
	/// Pack = 1 removes all padding, so fields sit back to back in declaration order; Title is
	/// marshalled as a fixed 32-character buffer, which keeps at most 31 characters plus the
	/// terminator.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct RecordHeader2
	{
		public Guid RecordId;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string Title;

		public uint Width;

		public uint Height;

		public Position3D Origin;

		public double Altitude;

		public uint Index;

		public Position3D Target;

		public double Heading;

		public double Pitch;

		public double Roll;

		public double Bank;

		public double Distance;

		public double Longitude;

		public double Latitude;

		public _CZhVCL9kAntp8wNnuEgadCocYDs Velocity;

		public _CZhVCL9kAntp8wNnuEgadCocYDs Acceleration;

		public double Drag;

		public int Priority;

		public int Depth;

		public int Extra1;

		public int Extra2;
	}
	internal delegate void ChangeEventHandler(object sender, ChangeEventArgs e);
	internal enum MediaRangeKind
	{
		None,
		SubtypeMediaRange,
		AllMediaRange
	}
	/// <summary>
	/// All three byte arrays are marshalled inline at fixed sizes of 100, 10 and 4 bytes, so each
	/// managed array must match its declared length when marshalled.
	/// </summary>
	internal struct ConfigBlock2
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
		public byte[] Description;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
		public byte[] Code;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public byte[] Tag;

		public byte Level;

		public byte Status;
	}
	/// <summary>
	/// Key is marshalled inline as exactly 8 bytes, followed directly by the int Salt.
	/// </summary>
	internal struct KeyBlock
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Key;

		public int Salt;
	}
	internal interface IAttributeProvider
	{
		System.Collections.Generic.IList<Attribute> GetAttributes(bool p0);

		System.Collections.Generic.IList<Attribute> GetAttributes(Type p0, bool p1);
	}
	internal enum SelectionKind
	{
		OptionOne,
		OptionTwo,
		OptionThree
	}
	public enum RandomKind
	{
		RANDOM
	}
	internal interface IMemberFilter
	{
		bool IsMatch(System.Reflection.MemberInfo p0);
	}
	internal enum WrapMode
	{
		Tile,
		TileFlipX,
		TileFlipY,
		TileFlipXY,
		Clamp
	}
	public interface IIndexedNotifier
	{
		void NotifyIndex(int data);
	}
	public interface IHardwareModule
	{
		string DisplayName { get; }

		string ShortName { get; }

		string Category { get; }

		_q1iYgu9Rht2lkibrX3IQq62g94E createImplementor(int instance);

		void loadConfig(System.Xml.Linq.XElement element);

		System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement> createConfig();

		bool updateFromControls();

		System.Windows.Forms.Control[] getControls(int instance);

		GateSelector needGateSelector(CyvoTor.HardwareEntry entry);

		bool IsAddressAssignable(CyvoTor.HardwareAddress address, CyvoTor.IOElementType type);

		bool IsAddressValid(CyvoTor.HardwareAddress address);

		string FormatAddressLabel(bool checkRequested, int port, CyvoTor.IOElementType type);

		System.Collections.Generic.IEnumerable<CyvoTor.PortOption> GetPortOptions(CyvoTor.HardwareEntry entry, bool detectAll, CyvoTor.IOElementType type);

		void ResetState();
	}
	internal delegate CompressionLevel CompressionLevelSelector(string localFileName, string fileNameInArchive);

	public enum NotFoundAction
	{
		Ignore,
		Error
	}
	internal enum LogLevel
	{
		Debug,
		Info,
		Warn,
		Error,
		Fatal
	}
	internal enum ResultCode2
	{
		ResultOk,
		ResultWarning,
		ResultFailed
	}
	internal interface ITextTransformer : IChainable
	{
		void SetPrevious(IChainable oldFont);

		string TransformText(string renamedFont);
	}
	public enum BufferingMode
	{
		Default,
		ReadAhead,
		Ignore
	}
	internal enum FixedKind
	{
		Unknown
	}
	internal partial class ExternalCallProxy : _LI9jPorD7ZHYJIdludVjIUMiCnd
	{
		/// <summary>
		/// Runs before any member can be called on the instance, so _zm5wcLvlIi9mHBqItbmgDfKuQn2
		/// already refers to this proxy when dispatch starts.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExternalCallProxy() => _zm5wcLvlIi9mHBqItbmgDfKuQn2 = this;

		public override void Execute()
		{
			// Id 1558 selects the delegate; the catch rethrows with a bare throw, so the handler's
			// exception reaches the caller unchanged with its stack trace.
			try { ((ExternalCallProxy.ExecuteHandler)Module1.Invoke.Invoke(1558))(this); } catch { throw; }
		}

		internal void Notify(int o)
		{
			try { ((ExternalCallProxy.NotifyHandler)Module1.Invoke.Invoke(1559))(this, o); } catch { throw; }
		}

		/// <summary>
		/// The three arguments are passed through in order after this; the nullable ProxyOptions
		/// lets callers pass null without any check here.
		/// </summary>
		public void ApplyOptions(int o, bool p, ExternalCallProxy.ProxyOptions? q)
		{
			try { ((ExternalCallProxy.ApplyOptionsHandler)Module1.Invoke.Invoke(1560))(this, o, p, q); } catch { throw; }
		}

		public void SetFlag(int o, bool p)
		{
			try { ((ExternalCallProxy.SetFlagHandler)Module1.Invoke.Invoke(1561))(this, o, p); } catch { throw; }
		}

		/// <summary>
		/// The returned AlarmMessage comes directly from the handler at id 1562; nothing is cached
		/// between calls.
		/// </summary>
		public AlarmMessage GetResultItem(int o)
		{
			try { return ((ExternalCallProxy.GetResultItemHandler)Module1.Invoke.Invoke(1562))(this, o); } catch { throw; }
		}

		public bool IsEnabled(int o)
		{
			try { return ((ExternalCallProxy.IsEnabledHandler)Module1.Invoke.Invoke(1563))(this, o); } catch { throw; }
		}

		/// <summary>
		/// Returns whatever Module1.bdo yields for the fixed key, with no further processing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string _ji1BPR3RATBLtDD5sqDdEZ9fefr()
		{
			return Module1.bdo<string>(0x03C6D843u);
		}

		/// <summary>
		/// Ids 1564 to 1568 back the numeric getters; each returns a nullable double, so callers
		/// must handle null as well as a number.
		/// </summary>
		public double? GetNumericValue(int o)
		{
			try { return ((ExternalCallProxy.GetNumericValueHandler)Module1.Invoke.Invoke(1564))(this, o); } catch { throw; }
		}

		public double? GetNumericLimit(int o)
		{
			try { return ((ExternalCallProxy.GetNumericLimitHandler)Module1.Invoke.Invoke(1565))(this, o); } catch { throw; }
		}

		public double? GetNumericRange(int o)
		{
			try { return ((ExternalCallProxy.GetNumericRangeHandler)Module1.Invoke.Invoke(1566))(this, o); } catch { throw; }
		}

		/// <summary>
		/// Takes no index, unlike the other getters, and returns the whole bool array from handler
		/// id 1567.
		/// </summary>
		public bool[] GetFlags()
		{
			try { return ((ExternalCallProxy.GetFlagsHandler)Module1.Invoke.Invoke(1567))(this); } catch { throw; }
		}

		public double? GetNumericOffset(int o)
		{
			try { return ((ExternalCallProxy.GetNumericOffsetHandler)Module1.Invoke.Invoke(1568))(this, o); } catch { throw; }
		}

		public bool HasValue(int o)
		{
			try { return ((ExternalCallProxy.HasValueHandler)Module1.Invoke.Invoke(1569))(this, o); } catch { throw; }
		}

		internal bool CheckCondition(int o)
		{
			try { return ((ExternalCallProxy.CheckConditionHandler)Module1.Invoke.Invoke(1570))(this, o); } catch { throw; }
		}

		internal bool IsActive(int o)
		{
			try { return ((ExternalCallProxy.IsActiveHandler)Module1.Invoke.Invoke(1571))(this, o); } catch { throw; }
		}
	}

	internal partial class StatusProxy : _LI9jPorD7ZHYJIdludVjIUMiCnd
	{
		/// <summary>
		/// Same pattern as ExternalCallProxy: the instance is stored in
		/// _zm5wcLvlIi9mHBqItbmgDfKuQn2 at construction.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StatusProxy() => _zm5wcLvlIi9mHBqItbmgDfKuQn2 = this;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string _ji1BPR3RATBLtDD5sqDdEZ9fefr()
		{
			return Module1.bdo<string>(0xF5394F5Du);
		}

		public override void Execute()
		{
			// StatusProxy uses its own id range, 2995 to 2997, separate from ExternalCallProxy's
			// 1558 to 1571.
			try { ((StatusProxy.StatusExecuteHandler)Module1.Invoke.Invoke(2995))(this); } catch { throw; }
		}

		/// <summary>
		/// Each read of the property runs the handler again, so two reads in a row can return
		/// different values.
		/// </summary>
		public bool IsConnected
		{
			get
			{
				try { return ((StatusProxy.StatusIsConnectedHandler)Module1.Invoke.Invoke(2996))(this); } catch { throw; }
			}
		}

		public bool IsRunning
		{
			get
			{
				try { return ((StatusProxy.StatusIsRunningHandler)Module1.Invoke.Invoke(2997))(this); } catch { throw; }
			}
		}
	}

	/// <summary>
	/// Public, unlike the other proxies, and has no dispatching members; it only sets the instance
	/// field and supplies its string.
	/// </summary>
	public class LookupProxy : _LI9jPorD7ZHYJIdludVjIUMiCnd
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LookupProxy() => _zm5wcLvlIi9mHBqItbmgDfKuQn2 = this;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string _ji1BPR3RATBLtDD5sqDdEZ9fefr()
		{
			// Uses Module1.bdp rather than bdo to obtain the string for its key.
			return Module1.bdp<string>(0x220D0B40u);
		}
	}

	/// <summary>
	/// Declares only the string override and the constructor, so it exposes nothing beyond what the
	/// base class provides.
	/// </summary>
	internal class StubProxy : _LI9jPorD7ZHYJIdludVjIUMiCnd
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string _ji1BPR3RATBLtDD5sqDdEZ9fefr()
		{
			// Obtains its string through Module1.bdl with its own fixed key.
			return Module1.bdl<string>(0x7543D176u);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public StubProxy() => _zm5wcLvlIi9mHBqItbmgDfKuQn2 = this;
	}
}
