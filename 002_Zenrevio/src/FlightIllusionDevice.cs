/*
 * Drives a serial-attached set of instruments. The constructor fills lookup tables, records the
 * port name, builds the hardware entry and then starts a background thread running ReceiveLoop.
 * Most members required by the panel and hardware interfaces do nothing, or return null or a
 * constant, so callers get "no value" from reads. SetHardwareMap is the only setter that keeps
 * state.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using ObdeTro;
using BeldaLor;
using CyvoTor;
using System.Runtime.CompilerServices;
using System.IO.Ports;

#pragma warning disable RCS1163 // Unused parameter.
#pragma warning disable RCS1138 // Add summary to documentation comment.
#pragma warning disable IDE0060
#pragma warning disable IDE1006 
internal partial class FlightIllusionDevice : IPanelView, IDeviceNotifier, IHardwareProvider
{
	/// <summary>
	/// Four bytes plus a range flag: a command byte, a size byte and a 16-bit value split into low
	/// and high bytes.
	/// </summary>
	private struct PackedValue
	{
		public byte first;

		public byte second;

		public byte lowByte;

		public byte highByte;

		public bool isOutOfRange;

		public PackedValue(byte command, byte size, int value)
		{
			// The flag is computed from the signed input before Math.Abs runs, so -300 is flagged
			// even though it is then sent as 300 (low 44, high 1).
			isOutOfRange = value < 0 || value > 65535;
			first = command;
			second = size;
			value = Math.Abs(value);
			lowByte = (byte)(value & 0xFF);
			// The shift keeps bits above 16, and the cast drops them. For example, 1000 gives low
			// 232 and high 3, while 70000 gives 273 and stores high 17.
			highByte = (byte)(value >> 8);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PackedValue FromCode(int code)
		{
			// Command 101 matches InstrumentId.Altimeter, and size 4 is fixed.
			return new PackedValue(101, 4, code);
		}
	}

	/// <summary>
	/// These numbers are the same four ids added to instrumentIds in the constructor.
	/// </summary>
	private enum InstrumentId
	{
		Altimeter = 101,

		Clock1 = 104,

		Clock2 = 204,

		RMI = 130
	}

	public const string FlightIllusionKey = "flightIllusion";
	private HardwareEntry hardwareEntry;
	private bool isConnected;
	private _OftD82isoMm9ArogPchuLju5KwF connection;
	private Dictionary<DeviceElement, HardwareAddress[]> hardwareMap;
	private string portName;
	private int currentIndex;
	private bool? lastPowerState;
	private int lastCode;
	private double lastValue1;
	private double lastValue2;
	private bool dataPending;
	private short lastShortValue;
	private double lastValue3;
	private bool isSending;
	private Queue<PackedValue> sendQueue = new Queue<PackedValue>();
	private TreeNode treeNode = new TreeNode();
	private List<int> instrumentIds = new List<int>();
	private Dictionary<GlobalEntityEnum, int> entityInstrumentIds = new Dictionary<GlobalEntityEnum, int>();
	private Dictionary<GlobalEntityEnum, CalibrationTable> calibrationTables = new Dictionary<GlobalEntityEnum, CalibrationTable>();
	private AutoResetEvent sendSignal = new AutoResetEvent(false);
	private List<byte> receiveBuffer = new List<byte>();
	private DateTime lastClockUpdate = DateTime.MinValue;
	private DateTime lastReceive = DateTime.Now;
	private short[] lastValues = new short[4];
	private Dictionary<int, short> sentValues = new Dictionary<int, short>();

	internal FlightIllusionDevice(string portName)
	{
		// These ids are kept separately from instrumentIds, keyed by entity.
		entityInstrumentIds[GlobalEntityEnum.G_PED_RUDDER_TRIM] = 190;
		entityInstrumentIds[GlobalEntityEnum.G_MIP_BRAKE_PRESSURE] = 160;
		entityInstrumentIds[GlobalEntityEnum.G_MIP_STDBY_ATT_BANK] = 1127;
		entityInstrumentIds[GlobalEntityEnum.G_MIP_STDBY_ATT_PITCH] = 103;
		entityInstrumentIds[GlobalEntityEnum.G_MIP_WET_COMPASS] = 105;
		instrumentIds.Add(101);
		instrumentIds.Add(104);
		instrumentIds.Add(204);
		instrumentIds.Add(130);
		// Each array has an even length (8, 10, 10, 4 and 6 values).
		calibrationTables[GlobalEntityEnum.G_MIP_BRAKE_PRESSURE] = new CalibrationTable(new int[]
		{
			0,
			0,
			1000,
			180,
			2000,
			360,
			4000,
			754
		});
		calibrationTables[GlobalEntityEnum.G_MIP_STDBY_ATT_BANK] = new CalibrationTable(new int[]
		{
			-180,
			3815,
			-90,
			2895,
			0,
			1920,
			90,
			965,
			180,
			0
		});
		calibrationTables[GlobalEntityEnum.G_MIP_STDBY_ATT_PITCH] = new CalibrationTable(new int[]
		{
			-15,
			568,
			-10,
			477,
			0,
			320,
			10,
			206,
			20,
			74
		});
		calibrationTables[GlobalEntityEnum.G_MIP_WET_COMPASS] = new CalibrationTable(new int[]
		{
			0,
			0,
			360,
			4319
		});
		calibrationTables[GlobalEntityEnum.G_PED_RUDDER_TRIM] = new CalibrationTable(new int[]
		{
			-15,
			58,
			0,
			535,
			15,
			1014
		});
		// The port name is assigned before the receive thread starts, so the loop can see it.
		this.portName = portName;
		hardwareEntry = new HardwareEntry("Flight Illusion", FlightIllusionKey, "0", 0, 0, true, false, false, 0, 0);
		// As a background thread, it does not keep the process alive on exit.
		new Thread(new ThreadStart(ReceiveLoop))
		{
			Name = "RS232 hander Flight Illusion",
			IsBackground = true
		}.Start();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int? FindHardwareIndex(HardwareAddress address)
	{
		// Always null, so no address resolves to an index here.
		return null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsActive()
	{
		return true;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetColorMap(Dictionary<IndicatorColor, int[]> colorMap)
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetPowered(bool powered)
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetBacklight(bool on)
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetHardwareMap(Dictionary<DeviceElement, HardwareAddress[]> map)
	{
		// Only the reference is stored, so later changes the caller makes to the dictionary are
		// visible here.
		this.hardwareMap = map;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int? ReadValue(HardwareAddress address, int min, int max)
	{
		return null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int? ReadIndex(HardwareAddress address)
	{
		return null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int? LookupEntityValue(GlobalEntityId entityId)
	{
		return null;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetEntityIndicator(GlobalEntityId entityId, IndicatorState state)
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public string DeviceName()
	{
		return "FlightIllusion";
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetEntityIndicator(GlobalEntityId entityId, double value)
	{
	}
}
