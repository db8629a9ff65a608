/*
 * Drives a throttle quadrant over a serial port, building on SerialConnection. The constructor
 * fills three lookup tables that turn simulator entities, axes and port numbers into group/channel
 * addresses, and builds a tree node for display. It then hooks OnConnected to an event, sends a
 * default frame and switches on three outputs, in that order. Many interface members are empty or
 * return fixed values. ReadIndex is the only shown read path, and it passes the address port to
 * GetPortValue.
 */
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;
using System.Runtime.CompilerServices;

internal partial class ThrottleQuadrantDevice : SerialConnection, IPanelView, IDeviceNotifier, IHardwareProvider
{
	/// <summary>
	/// Created once in the constructor, with the node from GetTreeNode as its only child, and
	/// returned unchanged by CreateTreeNode.
	/// </summary>
	private readonly TreeNode treeNode;

	/// <summary>
	/// Set true only after every table and the tree node exist, and before the event hookup and the
	/// first send.
	/// </summary>
	private bool initialized;

	private int counter;

	/// <summary>
	/// Keys are simulator entities; Index picks a position inside the group/channel pair.
	/// </summary>
	private Dictionary<GlobalEntityEnum, ChannelMapping> entityMappings;

	private Dictionary<AxisTypeEnum, ChannelMapping> axisMappings;

	/// <summary>
	/// Keys are port numbers 0 to 3, each mapped to one of the group 2 channels 0 to 3.
	/// </summary>
	private Dictionary<int, ChannelMapping> portMappings;

	/// <summary>
	/// Keyed first by group, then by channel, holding one byte per channel.
	/// </summary>
	private Dictionary<byte, Dictionary<byte, byte>> groupValues;

	private List<SerialFrame> pendingFrames;

	private byte status;

	private DateTime lastSendTime;

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal ThrottleQuadrantDevice(string portName)
		: base(portName, "FSC TQ", 19200, 8, Parity.None, StopBits.One)
	{
		entityMappings = new Dictionary<GlobalEntityEnum, ChannelMapping>();
		axisMappings = new Dictionary<AxisTypeEnum, ChannelMapping>();
		portMappings = new Dictionary<int, ChannelMapping>();
		groupValues = new Dictionary<byte, Dictionary<byte, byte>>();
		pendingFrames = new List<SerialFrame>();
		// DateTime.MinValue is earlier than any real timestamp.
		lastSendTime = DateTime.MinValue;
		// Port numbers are rotated against channels: port 0 maps to channel 3, and port n maps to
		// channel n−1 for n from 1 to 3.
		portMappings[0] = new ChannelMapping
		{
			Group = 2,
			Channel = 3
		};
		portMappings[1] = new ChannelMapping
		{
			Group = 2,
			Channel = 0
		};
		portMappings[2] = new ChannelMapping
		{
			Group = 2,
			Channel = 1
		};
		portMappings[3] = new ChannelMapping
		{
			Group = 2,
			Channel = 2
		};
		// Axes share group 2 with the ports. The reversers use channels 0 and 1 and the throttles
		// use 2 and 3, so port 0 lands on ThrottleRight. Flaps and Speedbrake (channels 5 and 6)
		// have no port entry.
		axisMappings[AxisTypeEnum.Flaps] = new ChannelMapping
		{
			Group = 2,
			Channel = 5
		};
		axisMappings[AxisTypeEnum.Speedbrake] = new ChannelMapping
		{
			Group = 2,
			Channel = 6
		};
		axisMappings[AxisTypeEnum.ThrottleLeft] = new ChannelMapping
		{
			Group = 2,
			Channel = 2
		};
		axisMappings[AxisTypeEnum.ThrottleRight] = new ChannelMapping
		{
			Group = 2,
			Channel = 3
		};
		axisMappings[AxisTypeEnum.ReverserLeft] = new ChannelMapping
		{
			Group = 2,
			Channel = 0
		};
		axisMappings[AxisTypeEnum.ReverserRight] = new ChannelMapping
		{
			Group = 2,
			Channel = 1
		};
		// Switch entities take indexes 0 to 5 of group 1, channel 1.
		entityMappings[GlobalEntityEnum.S_THROTTLE_FUEL_CUTOFF1] = new ChannelMapping
		{
			Group = 1,
			Channel = 1,
			Index = 0
		};
		entityMappings[GlobalEntityEnum.S_THROTTLE_FUEL_CUTOFF2] = new ChannelMapping
		{
			Group = 1,
			Channel = 1,
			Index = 1
		};
		entityMappings[GlobalEntityEnum.S_THROTTLE_TOGA] = new ChannelMapping
		{
			Group = 1,
			Channel = 1,
			Index = 2
		};
		entityMappings[GlobalEntityEnum.S_THROTTLE_AT_DISENGAGE] = new ChannelMapping
		{
			Group = 1,
			Channel = 1,
			Index = 3
		};
		entityMappings[GlobalEntityEnum.S_MIP_PARKING_BRAKE] = new ChannelMapping
		{
			Group = 1,
			Channel = 1,
			Index = 4
		};
		entityMappings[GlobalEntityEnum.S_THROTTLE_GEAR_WARNING_CUTOUT] = new ChannelMapping
		{
			Group = 1,
			Channel = 1,
			Index = 5
		};
		// This entity is keyed by a bare number. It covers all eight positions of group 1, channel
		// 2, with BitCount 8 and one BitValues entry per position.
		entityMappings[(GlobalEntityEnum)464] = new ChannelMapping
		{
			Group = 1,
			Channel = 2,
			Index = 0,
			BitCount = 8,
			BitValues = new int[8] { 1, 2, 3, 4, 5, 6, 7, 8 }
		};
		entityMappings[GlobalEntityEnum.S_THROTTLE_STAB_TRIM_ELEC] = new ChannelMapping
		{
			Group = 1,
			Channel = 3,
			Index = 1
		};
		entityMappings[GlobalEntityEnum.S_THROTTLE_STAB_TRIM_AP] = new ChannelMapping
		{
			Group = 1,
			Channel = 3,
			Index = 2
		};
		// These entries reuse group 1, channel 1 at indexes 3 to 7. Indexes 3 to 5 match earlier
		// switch entries, but the keys differ, so both sets stay in the dictionary.
		entityMappings[GlobalEntityEnum.B_PARKING_BRAKE_RELEASE] = new ChannelMapping
		{
			Group = 1,
			Channel = 1,
			Index = 3
		};
		entityMappings[GlobalEntityEnum.B_OVERHEAD_BACKLIGHT_MASTER] = new ChannelMapping
		{
			Group = 1,
			Channel = 1,
			Index = 4
		};
		entityMappings[GlobalEntityEnum.B_TRIM_MOTOR_UP] = new ChannelMapping
		{
			Group = 1,
			Channel = 1,
			Index = 5
		};
		entityMappings[GlobalEntityEnum.B_TRIM_MOTOR_DOWN] = new ChannelMapping
		{
			Group = 1,
			Channel = 1,
			Index = 6
		};
		entityMappings[GlobalEntityEnum.I_MIP_PARKING_BRAKE] = new ChannelMapping
		{
			Group = 1,
			Channel = 1,
			Index = 7
		};
		treeNode = new TreeNode(_Ji2GKEjDSxURihG4CgXGn4P2fHf);
		treeNode.Nodes.Add(GetTreeNode());
		initialized = true;
		_CAOrrE8apsoPqn2J5tyZQxdecJq += OnConnected;
		// The default frame (header 4, command 0, length 16) goes out during construction, before
		// any SetOutput call.
		SendBytes(SerialFrame.CreateDefault().Serialize());
		// These addresses are built inline, not read from entityMappings. The third one matches
		// the S_THROTTLE_TOGA address.
		SetOutput(new ChannelMapping
		{
			Group = 4,
			Channel = 0,
			Index = 3
		}, true);
		SetOutput(new ChannelMapping
		{
			Group = 4,
			Channel = 0,
			Index = 6
		}, true);
		SetOutput(new ChannelMapping
		{
			Group = 1,
			Channel = 1,
			Index = 2
		}, true);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public string DeviceName()
	{
		return tag;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsActive()
	{
		// Reports active whatever the port state is.
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetColorMap(Dictionary<BeldaLor.IndicatorColor, int[]> colorMap)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetPowered(bool powered)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetAddressPair(CyvoTor.HardwareAddress address, bool first, bool second)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetBacklight(bool on)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public TreeNode CreateTreeNode()
	{
		return treeNode;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Shutdown()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetIndicatorValue(BeldaLor.GlobalEntityId entityId, double value)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetGaugeValue(BeldaLor.GlobalEntityId entityId, double value)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetHardwareMap(Dictionary<DeviceElement, CyvoTor.HardwareAddress[]> hardwareMap)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool? GetHardwareState(CyvoTor.HardwareAddress address)
	{
		// Returns null for every address; no per-address state is kept.
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int? ReadIndex(CyvoTor.HardwareAddress address)
	{
		// Only address.port is used; its other fields are ignored.
		return GetPortValue(address.port);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int? FindHardwareIndex(CyvoTor.HardwareAddress address)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetIndicator(CyvoTor.HardwareAddress address, _SG0RksDUgS0L8Tw3BjCLYsmcAnd indicator)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetIndicator(CyvoTor.HardwareAddress address, CyvoTor.IndicatorState state, BeldaLor.IndicatorColor color)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetIndicator(CyvoTor.HardwareAddress address, bool on)
	{
	}

	/// <summary>
	/// Group and Channel address a channel, and Index picks a position in it. BitCount and
	/// BitValues are set only for the eight-position entry.
	/// </summary>
	private class ChannelMapping
	{
		internal byte Group;

		internal byte Channel;

		internal int Index;

		internal int BitCount;

		internal int[] BitValues;
	}

	private partial class SerialFrame
	{
		public byte Header;

		public byte Command;

		public byte Length;

		/// <summary>
		/// Stores the three bytes as given, with no range checks.
		/// </summary>
		public SerialFrame(byte header, byte command, byte length)
		{
			Header = header;
			Command = command;
			Length = length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static SerialFrame CreateDefault()
		{
			return new SerialFrame(4, 0, 16);
		}
	}
}
