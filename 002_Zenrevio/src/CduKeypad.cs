/*
 * Adapts a keypad panel to the host's panel, notifier and hardware-provider interfaces, reached
 * either through an FTDI serial link or an IP endpoint. Each constructor creates one controller
 * for its transport and stores it in the device list, along with a shared axes entry, an empty
 * port-value map and a tree node. Most public and private members take no action of their own.
 * They fetch a delegate from Module1.Invoke by a fixed integer key, cast it to a typed delegate
 * and call it with this instance and the arguments. The nested CduDeviceBase uses the same pattern
 * for its device-level sends, lookups and input handling.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using CyvoTor;
using ObdeTro;
using BeldaLor;

internal partial class CduKeypad : IPanelView, IDeviceNotifier, IHardwareProvider
{

	/// <summary>
	/// Holds the transport controllers; after either constructor runs it contains exactly one
	/// entry, a UsbController or an EthernetController.
	/// </summary>
	private List<CduKeypad.CduPortDevice> devices;

	private TreeNode treeNode;

	private bool started;

	/// <summary>
	/// One axes entry is built the same way by both constructors, so both transports describe the
	/// same hardware entry.
	/// </summary>
	private HardwareEntry axesEntry;

	private DateTime lastUpdate = DateTime.MinValue;

	/// <summary>
	/// Per-port byte values for this keypad, starting empty in both constructors.
	/// </summary>
	private Dictionary<PortId, byte> portValues;

	/// <summary>
	/// Serial path: the FTDI source gets its serial number, baud rate, flow control and data
	/// characteristics set before the controller is created around it.
	/// </summary>
	internal CduKeypad(string serialNumber)
	{
		this.devices = new List<CduKeypad.CduPortDevice>();
		this.axesEntry = new HardwareEntry("Poldragonet", PoldragonetDevice.ProtocolKey, "axes", 0, 0, true, false, false, 1, 0);
		this.lastUpdate = DateTime.MinValue;
		this.portValues = new Dictionary<PortId, byte>();
		FtdiDeviceSource source = new FtdiDeviceSource();
		source.SetSerialNumber(serialNumber);
		source.SetBaudRate(115200u);
		source.SetFlowControl(0, 0, 0);
		source.SetDataCharacteristics(8, 0, 0);
		this.treeNode = new TreeNode("Poldragonet driver");
		// The source is passed to the controller fully configured, so any setting added later
		// should go before this line.
		this.devices.Add(new CduKeypad.UsbController(this, source));
	}

	/// <summary>
	/// Network path: no serial setup is needed, and the endpoint goes straight to the Ethernet
	/// controller.
	/// </summary>
	internal CduKeypad(IPEndPoint endPoint)
	{
		this.devices = new List<CduKeypad.CduPortDevice>();
		this.axesEntry = new HardwareEntry("Poldragonet", PoldragonetDevice.ProtocolKey, "axes", 0, 0, true, false, false, 1, 0);
		this.lastUpdate = DateTime.MinValue;
		this.portValues = new Dictionary<PortId, byte>();
		this.treeNode = new TreeNode("Poldragonet driver");
		this.devices.Add(new CduKeypad.EthernetController(this, endPoint));
	}

	/// <summary>
	/// Fixed name, the same text the tree node and the axes entry use.
	/// </summary>
	public string DriverName
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return "Poldragonet";
		}
	}

	/// <summary>
	/// The delegate returned for this key is cast and called with this instance; its result is
	/// returned unchanged.
	/// </summary>
	public IEnumerable<string> GetNames()
	{
		try
		{
			return ((ListNamesHandler)Module1.Invoke.Invoke(4797)).Invoke(this);
		}
		catch
		{
			// A bare throw rethrows the same exception with its stack trace intact, so the
			// try/catch does not change what callers see.
			throw;
		}
	}

	public void Refresh4()
	{
		try
		{
			((ResetHandler)Module1.Invoke.Invoke(4798)).Invoke(this);
		}
		catch
		{
			throw;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Shutdown()
	{
	}

	/// <summary>
	/// Passes the address on to the delegate; a null result means no index was produced.
	/// </summary>
	public int? ReadIndex(HardwareAddress address)
	{
		try
		{
			return ((LookupIndexHandler)Module1.Invoke.Invoke(4799)).Invoke(this, address);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// The minimum and maximum go to the delegate as given; any range check happens there.
	/// </summary>
	public int? ReadValue(HardwareAddress address, int minimum, int maximum)
	{
		try
		{
			return ((LookupIndexRangeHandler)Module1.Invoke.Invoke(4800)).Invoke(this, address, minimum, maximum);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Answers null for every address, so callers get no hardware index from this method.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int? FindHardwareIndex(HardwareAddress address)
	{
		return null;
	}

	public IEnumerable<HardwareEntry> EnumerateEntries()
	{
		try
		{
			return ((EnumerateEntriesHandler)Module1.Invoke.Invoke(4801)).Invoke(this);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Answers null for every address.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool? GetHardwareState(HardwareAddress address)
	{
		return null;
	}

	/// <summary>
	/// Reports active unconditionally, whatever the connection state.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsActive()
	{
		return true;
	}

	/// <summary>
	/// Hands back the single node built in the constructor, so repeated calls share one instance.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public TreeNode CreateTreeNode()
	{
		return this.treeNode;
	}

	public void OnStop()
	{
		try
		{
			((RefreshHandler)Module1.Invoke.Invoke(4802)).Invoke(this);
		}
		catch
		{
			throw;
		}
	}

	public int? GetEntityValue(GlobalEntityId entity)
	{
		try
		{
			return ((LookupEntityIndexHandler)Module1.Invoke.Invoke(4803)).Invoke(this, entity);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Overload on entity and indicator state. The other SetIndicator overloads are chosen by
	/// argument types, either (entity, double) or by hardware address.
	/// </summary>
	public void SetIndicator(GlobalEntityId entity, IndicatorState state)
	{
		try
		{
			((SetIndicatorHandler)Module1.Invoke.Invoke(4804)).Invoke(this, entity, state);
		}
		catch
		{
			throw;
		}
	}

	public void SetEntityEnabled(GlobalEntityId entity, bool enabled)
	{
		try
		{
			((SetEntityEnabledHandler)Module1.Invoke.Invoke(4805)).Invoke(this, entity, enabled);
		}
		catch
		{
			throw;
		}
	}

	public void SetEntityValue(GlobalEntityId entity, double value)
	{
		try
		{
			((SetEntityValueHandler)Module1.Invoke.Invoke(4806)).Invoke(this, entity, value);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Private port write taking a raw byte; SetPortValue below takes a double for the same port
	/// type.
	/// </summary>
	private void SetPortByte(PortId port, byte value)
	{
		try
		{
			((SetPortByteHandler)Module1.Invoke.Invoke(4807)).Invoke(this, port, value);
		}
		catch
		{
			throw;
		}
	}

	private void SetPortValue(PortId port, double value)
	{
		try
		{
			((SetPortValueHandler)Module1.Invoke.Invoke(4808)).Invoke(this, port, value);
		}
		catch
		{
			throw;
		}
	}

	public void SetIndicator(GlobalEntityId entity, double value)
	{
		try
		{
			((SetScaledValueHandler)Module1.Invoke.Invoke(4809)).Invoke(this, entity, value);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Accepts the interface call and changes no state.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetEntityState(GlobalEntityId entity, bool first, bool second)
	{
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
	public void SetHardwareFlags(HardwareAddress address, bool first, bool second)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetBacklight(bool on)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetHardwareMap(Dictionary<DeviceElement, HardwareAddress[]> map)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetIndicator(HardwareAddress address, IndicatorPattern pattern)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetIndicator(HardwareAddress address, IndicatorState state, IndicatorColor color)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetIndicator(HardwareAddress address, bool on)
	{
	}

	/// <summary>
	/// The address-and-double overload is the only address-based SetIndicator that calls a
	/// delegate.
	/// </summary>
	public void SetIndicator(HardwareAddress address, double value)
	{
		try
		{
			((SetAddressValueHandler)Module1.Invoke.Invoke(4810)).Invoke(this, address, value);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Takes one transport device and passes it with this instance to the delegate.
	/// </summary>
	private void ApplyUpdate(CduPortDevice device)
	{
		try
		{
			((ApplyUpdateHandler)Module1.Invoke.Invoke(4811)).Invoke(this, device);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Pairs a port with a byte-sized index.
	/// </summary>
	private class PortBinding
	{

		public PortId Port;

		public byte Index;

		public PortBinding(PortId port, byte index)
		{
			this.Port = port;
			this.Index = index;
		}
	}

	/// <summary>
	/// Keeps a port, an offset and the values array. The array is stored by reference, so later
	/// changes to the caller's array show through.
	/// </summary>
	private class PortRange
	{

		public PortId Port;

		public int Offset;

		public int[] Values;

		public PortRange(PortId port, int offset, int[] values)
		{
			this.Port = port;
			this.Offset = offset;
			this.Values = values;
		}
	}

	private abstract partial class CduDeviceBase
	{

		/// <summary>
		/// The transport this device-level object sends through, fixed by the constructor.
		/// </summary>
		protected CduPortDevice device;

		protected DeviceId deviceId;

		/// <summary>
		/// Per-device byte map, separate from the keypad-level portValues.
		/// </summary>
		protected Dictionary<PortId, byte> portBytes = new Dictionary<PortId, byte>();

		/// <summary>
		/// These entity maps are not set by the base constructor; they stay null until something
		/// assigns them.
		/// </summary>
		protected Dictionary<PortId, GlobalEntityEnum?[]> selcalEntitiesByPort;

		protected Dictionary<PortId, GlobalEntityEnum?[]> fireEntitiesByPort;

		protected Dictionary<GlobalEntityEnum, PortRange> rangesByEntity;

		protected Dictionary<GlobalEntityEnum, PortBinding[]> pinsByEntity;

		/// <summary>
		/// Input, output and general port maps share one shape, entity to port, which is the entry
		/// type RouteResolver.ResolveEntity and SelectEntity accept.
		/// </summary>
		protected Dictionary<GlobalEntityEnum, PortId> entityInputs;

		protected Dictionary<GlobalEntityEnum, PortId> entityOutputs;

		protected Dictionary<GlobalEntityEnum, PortId> entityPorts;

		protected Dictionary<GlobalEntityEnum, int[]> entityRanges;

		protected Dictionary<int, PortId> portsByIndex;

		private GlobalEntityEnum[] selcalEntities;

		private GlobalEntityEnum[] fireEntities;

		/// <summary>
		/// Per-entity queues of boolean states, initialised empty and reachable from the enclosing
		/// class because the field is internal.
		/// </summary>
		internal Dictionary<GlobalEntityEnum, Queue<bool>> pendingStates = new Dictionary<GlobalEntityEnum, Queue<bool>>();

		private List<PortId> dirtyPorts = new List<PortId>();

		/// <summary>
		/// Set to construction time, not to the start of the first exchange.
		/// </summary>
		internal DateTime lastActivity = DateTime.Now;

		private TextEncoder textEncoder = new TextEncoder();

		/// <summary>
		/// Each concrete device supplies its own name.
		/// </summary>
		public abstract string DeviceName
		{
			get;
		}

		public CduDeviceBase(CduPortDevice device, DeviceId deviceId)
		{
			this.device = device;
			this.deviceId = deviceId;
		}

		/// <summary>
		/// Builds a device object from a type byte and a transport by way of the delegate; the
		/// result's concrete type comes from the delegate.
		/// </summary>
		public static CduDeviceBase Create(byte type, CduPortDevice device)
		{
			try
			{
				return ((HandlerFactory)Module1.Invoke.Invoke(4812)).Invoke(type, device);
			}
			catch
			{
				throw;
			}
		}

		public virtual void Refresh()
		{
			try
			{
				((HandlerAction)Module1.Invoke.Invoke(4813)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Text send with a field width and an alignment; the delegate receives all four values.
		/// </summary>
		protected void Send(PortId port, string text, byte width, StringAlignment alignment)
		{
			try
			{
				((DrawTextAction)Module1.Invoke.Invoke(4814)).Invoke(this, port, text, width, alignment);
			}
			catch
			{
				throw;
			}
		}

		protected void ShowText(string first, string second)
		{
			try
			{
				((StringPairAction)Module1.Invoke.Invoke(4815)).Invoke(this, first, second);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The Send overloads differ only by payload: a byte array, an sbyte, a byte, or text with
		/// width and alignment.
		/// </summary>
		protected void Send(PortId port, byte[] data)
		{
			try
			{
				((BytesAction)Module1.Invoke.Invoke(4816)).Invoke(this, port, data);
			}
			catch
			{
				throw;
			}
		}

		protected void Send(PortId port, sbyte value)
		{
			try
			{
				((SignedByteAction)Module1.Invoke.Invoke(4817)).Invoke(this, port, value);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Sends two port/value pairs in one call.
		/// </summary>
		protected void SendPair(PortId firstPort, byte firstValue, PortId secondPort, byte secondValue)
		{
			try
			{
				((PortPairAction)Module1.Invoke.Invoke(4818)).Invoke(this, firstPort, firstValue, secondPort, secondValue);
			}
			catch
			{
				throw;
			}
		}

		protected void Send(PortId port, byte value)
		{
			try
			{
				((PortByteAction)Module1.Invoke.Invoke(4819)).Invoke(this, port, value);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Private send with no port argument, taking only a raw byte array.
		/// </summary>
		private void Send(byte[] data)
		{
			try
			{
				((BytesSetAction)Module1.Invoke.Invoke(4820)).Invoke(this, data);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Virtual, so derived devices may replace how a numeric entity value is applied; the state
		/// overload below works the same way.
		/// </summary>
		public virtual void ApplyEntityValue(GlobalEntityId entity, double value)
		{
			try
			{
				((EntityValueAction)Module1.Invoke.Invoke(4821)).Invoke(this, entity, value);
			}
			catch
			{
				throw;
			}
		}

		public virtual void ApplyEntityValue(GlobalEntityId entity, IndicatorState state)
		{
			try
			{
				((EntityIndicatorAction)Module1.Invoke.Invoke(4822)).Invoke(this, entity, state);
			}
			catch
			{
				throw;
			}
		}

		internal virtual int? GetEntityValue(GlobalEntityId entity)
		{
			try
			{
				return ((EntityIntQuery)Module1.Invoke.Invoke(4823)).Invoke(this, entity);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Addresses a value by integer index, not by entity.
		/// </summary>
		internal void SetIndexedValue(int index, double value)
		{
			try
			{
				((IndexValueAction)Module1.Invoke.Invoke(4824)).Invoke(this, index, value);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The base bodies of Initialize, OnPortValue, OnPortByte and Poll are empty, so a derived
		/// device does nothing at these points unless it overrides them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void OnPortValue(PortId port, int value)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void OnPortByte(PortId port, byte value)
		{
		}

		/// <summary>
		/// Passes three input bytes to the delegate, in the order received.
		/// </summary>
		internal void HandleInput(byte first, byte second, byte third)
		{
			try
			{
				((ByteTripleAction)Module1.Invoke.Invoke(4825)).Invoke(this, first, second, third);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Empty base body; only overrides add polling work.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void Poll()
		{
		}

		private sealed partial class RouteResolver
		{

			/// <summary>
			/// Two names and two nullable-entity mapping functions, each with the same signature as
			/// MapEntity and FilterEntity.
			/// </summary>
			public string primaryName;

			public string secondaryName;

			public Func<GlobalEntityEnum?, GlobalEntityEnum?> primaryMap;

			public Func<GlobalEntityEnum?, GlobalEntityEnum?> secondaryMap;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public RouteResolver()
			{
			}

			/// <summary>
			/// Takes one entry of a port-to-entity-array map, the shape of selcalEntitiesByPort and
			/// fireEntitiesByPort, and returns an array.
			/// </summary>
			internal GlobalEntityEnum?[] ResolvePorts(KeyValuePair<PortId, GlobalEntityEnum?[]> entry)
			{
				try
				{
					return ((PortEnumArrayResolver)Module1.Invoke.Invoke(4826)).Invoke(this, entry);
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// Maps one nullable entity to another, so a null input is a valid argument.
			/// </summary>
			internal GlobalEntityEnum? MapEntity(GlobalEntityEnum? entity)
			{
				try
				{
					return ((NullableEnumMapper)Module1.Invoke.Invoke(4827)).Invoke(this, entity);
				}
				catch
				{
					throw;
				}
			}

			internal GlobalEntityEnum?[] FilterPorts(KeyValuePair<PortId, GlobalEntityEnum?[]> entry)
			{
				try
				{
					return ((PortEnumArrayFilter)Module1.Invoke.Invoke(4828)).Invoke(this, entry);
				}
				catch
				{
					throw;
				}
			}

			internal GlobalEntityEnum? FilterEntity(GlobalEntityEnum? entity)
			{
				try
				{
					return ((NullableEnumFilter)Module1.Invoke.Invoke(4829)).Invoke(this, entity);
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// Takes one entity-to-port entry, the shape of entityInputs, entityOutputs and
			/// entityPorts, and returns an entity.
			/// </summary>
			internal GlobalEntityEnum ResolveEntity(KeyValuePair<GlobalEntityEnum, PortId> entry)
			{
				try
				{
					return ((EnumPortResolver)Module1.Invoke.Invoke(4830)).Invoke(this, entry);
				}
				catch
				{
					throw;
				}
			}

			internal GlobalEntityEnum SelectEntity(KeyValuePair<GlobalEntityEnum, PortId> entry)
			{
				try
				{
					return ((EnumPortSelector)Module1.Invoke.Invoke(4831)).Invoke(this, entry);
				}
				catch
				{
					throw;
				}
			}
		}
	}
}
