/*
 * Exposes Phidgets devices through the panel, hardware and address provider interfaces. A private
 * constructor opens a Phidgets manager and sends each attach or detach event to OnPhidgetAttached
 * or OnPhidgetDetached. GetAddresses draws on GetHardwareEntries, so addresses come only from
 * attached devices. Several panel callbacks do nothing, and SetPowered only records a flag.
 */
using Phidgets;
using BeldaLor;
using CyvoTor;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal partial class PhidgetBridge : IPanelView,
	IHardwareProvider,
	IAddressProvider
{
	public const string ProviderName = "phidget";
	private static PhidgetBridge instance;
	private Phidgets.Manager manager;
	public int RetryCount;
	public int TimeoutMs;
	public bool AutoReattach;
	public bool LogEvents;
	private static bool isEnabled;
	private Dictionary<IndicatorColor, int[]> colorMap;
	private bool isActive2;

	public static bool IsEnabled
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return isEnabled;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			isEnabled = value;
		}
	}

	public bool IsActive2
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return isActive2;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set
		{
			isActive2 = value;
		}
	}

	private Dictionary<int, List<Phidget>> phidgetsBySerial = new Dictionary<int, List<Phidget>>();
	private Dictionary<int, Dictionary<int, bool>> outputStates = new Dictionary<int, Dictionary<int, bool>>();

	private PhidgetBridge()
	{
		IsActive2 = false;
		manager = new Phidgets.Manager();
		// Handlers are subscribed before open(), so attach events raised once the manager opens
		// reach this instance.
		manager.Attach += new Phidgets.Events.AttachEventHandler(OnManagerAttach);
		manager.Detach += new Phidgets.Events.DetachEventHandler(OnManagerDetach);
		manager.open();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public TreeNode CreateTreeNode()
	{
		return new TreeNode("Phidgets library available");
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnStop()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Shutdown()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetBacklight(bool on)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetColorMap(Dictionary<IndicatorColor, int[]> map)
	{
		// This keeps a reference to the caller's dictionary, so later changes the caller makes to
		// it are seen here.
		colorMap = map;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetPowered(bool powered)
	{
		// Only the IsActive2 flag changes here. No device output is touched.
		IsActive2 = powered;
	}

	public IEnumerable<HardwareEntry> GetHardwareEntries()
	{
		foreach (Phidget phidget in GetPhidgets())
		{
			// Detached devices are skipped, so they produce no entry.
			if (phidget.Attached)
				yield return CreateHardwareEntry(phidget);
		}
	}

	public IEnumerable<HardwareAddress> GetAddresses()
	{
		foreach (HardwareEntry entry in GetHardwareEntries())
		{
			// Gauge entries yield no addresses.
			if (entry.gauge)
				continue;
			// Each output gets one address, numbered from zero. For example, an entry with 4
			// outputs gives outputs 0 through 3 under its serialID.
			for (int output = 0; output < entry.outputs; output++)
				yield return new HardwareAddress(ProviderName, entry.serialID, output);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public string GetDriverName()
	{
		return "Phidgets";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static PhidgetBridge()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnManagerAttach(object sender, Phidgets.Events.AttachEventArgs e)
	{
		OnPhidgetAttached(e.Device);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnManagerDetach(object sender, Phidgets.Events.DetachEventArgs e)
	{
		OnPhidgetDetached(e.Device);
	}

	private class PortAddress
	{
		private int port;
		private int pinIndex;
		private int pinNumber;
		private bool pinState;
		private bool pinChanged;
		private int pinValue;

		internal PortAddress(HardwareAddress address)
		{
			port = address.port;
			// Keeps the low five bits, so pinIndex is always 0 to 31. For example, port 37 gives
			// 37 & 31 = 5 and pinNumber 6.
			pinIndex = address.port & 31;
			pinNumber = pinIndex + 1;
		}

		private static Dictionary<string, Dictionary<int, PortAddress>> portsByName = new Dictionary<string, Dictionary<int, PortAddress>>();
	}
}
