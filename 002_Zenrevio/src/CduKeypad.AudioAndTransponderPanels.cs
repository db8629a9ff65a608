/*
 * Fills the lookup tables inherited from CduDeviceBase for two panel devices nested in CduKeypad.
 * The tables map output ports to switch and indicator entity arrays, entities to input pin
 * bindings, and analog or encoder entities to ports. AudioSelectorPanel can be built for several
 * panel indexes, and every index except 1 has its entity names renamed. TransponderPanel is always
 * built on Device_21. CduPortDevice keeps empty byte-keyed state maps, a child panel table and
 * fixed axis bindings, and creates its tree node when it is constructed.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ObdeTro;

internal partial class CduKeypad : IPanelView, IDeviceNotifier, IHardwareProvider
{
	private partial class AudioSelectorPanel : CduDeviceBase
	{
		/// <summary>
		/// Every audio selector instance gets identical tables, and only the rename at the end of
		/// the constructor tells one panel's entities from another's.
		/// </summary>
		public AudioSelectorPanel(CduPortDevice owner, int panelIndex, DeviceId deviceId) : base(owner, deviceId)
		{
			index = panelIndex;

			// The send array on Port0 and the receive array on Port1 list the same eight channels
			// in the same order, so a channel sits at the same position in both.
			fireEntitiesByPort = new Dictionary<PortId, GlobalEntityEnum?[]>
			{
				{
					PortId.Port0,
					new GlobalEntityEnum?[]
					{
						GlobalEntityEnum.S_ASP_VHF_1_SEND,
						GlobalEntityEnum.S_ASP_VHF_2_SEND,
						GlobalEntityEnum.S_ASP_VHF_3_SEND,
						GlobalEntityEnum.S_ASP_HF_1_SEND,
						GlobalEntityEnum.S_ASP_HF_2_SEND,
						GlobalEntityEnum.S_ASP_FLT_SEND,
						GlobalEntityEnum.S_ASP_SVC_SEND,
						GlobalEntityEnum.S_ASP_PA_SEND
					}
				},
				{
					PortId.Port1,
					new GlobalEntityEnum?[]
					{
						GlobalEntityEnum.S_ASP_VHF_1_REC,
						GlobalEntityEnum.S_ASP_VHF_2_REC,
						GlobalEntityEnum.S_ASP_VHF_3_REC,
						GlobalEntityEnum.S_ASP_HF_1_REC,
						GlobalEntityEnum.S_ASP_HF_2_REC,
						GlobalEntityEnum.S_ASP_FLT_REC,
						GlobalEntityEnum.S_ASP_SVC_REC,
						GlobalEntityEnum.S_ASP_PA_REC
					}
				},
				{
					PortId.Port2,
					new GlobalEntityEnum?[]
					{
						GlobalEntityEnum.S_ASP_NAV_1_REC,
						GlobalEntityEnum.S_ASP_NAV_2_REC,
						GlobalEntityEnum.S_ASP_ADF_1_REC,
						GlobalEntityEnum.S_ASP_ADF_2_REC,
						GlobalEntityEnum.S_ASP_MARKER_REC,
						GlobalEntityEnum.S_ASP_SPKR_REC
					}
				},
				{
					PortId.Port3,
					new GlobalEntityEnum?[]
					{
						GlobalEntityEnum.S_ASP_IC,
						GlobalEntityEnum.S_ASP_RT,
						GlobalEntityEnum.S_ASP_BOOM
					}
				}
			};

			// The signal filter is bound to three pins of Port4_In, listed in the order 5, 4, 6
			// rather than in pin number order.
			pinsByEntity = new Dictionary<GlobalEntityEnum, PortBinding[]>
			{
				{
					GlobalEntityEnum.S_ASP_SIGNAL_FILTER,
					new PortBinding[3]
					{
						new PortBinding(PortId.Port4_In, 5),
						new PortBinding(PortId.Port4_In, 4),
						new PortBinding(PortId.Port4_In, 6)
					}
				}
			};

			// These indicator arrays follow the switch arrays on Port0 to Port2 entry for entry,
			// with I_ entities in place of S_, and Port3 has no indicator counterpart.
			selcalEntitiesByPort = new Dictionary<PortId, GlobalEntityEnum?[]>
			{
				{
					PortId.Port16,
					new GlobalEntityEnum?[]
					{
						GlobalEntityEnum.I_ASP_VHF_1_SEND,
						GlobalEntityEnum.I_ASP_VHF_2_SEND,
						GlobalEntityEnum.I_ASP_VHF_3_SEND,
						GlobalEntityEnum.I_ASP_HF_1_SEND,
						GlobalEntityEnum.I_ASP_HF_2_SEND,
						GlobalEntityEnum.I_ASP_FLT_SEND,
						GlobalEntityEnum.I_ASP_SVC_SEND,
						GlobalEntityEnum.I_ASP_PA_SEND
					}
				},
				{
					PortId.Port17,
					new GlobalEntityEnum?[]
					{
						GlobalEntityEnum.I_ASP_VHF_1_REC,
						GlobalEntityEnum.I_ASP_VHF_2_REC,
						GlobalEntityEnum.I_ASP_VHF_3_REC,
						GlobalEntityEnum.I_ASP_HF_1_REC,
						GlobalEntityEnum.I_ASP_HF_2_REC,
						GlobalEntityEnum.I_ASP_FLT_REC,
						GlobalEntityEnum.I_ASP_SVC_REC,
						GlobalEntityEnum.I_ASP_PA_REC
					}
				},
				{
					PortId.Port18,
					new GlobalEntityEnum?[]
					{
						GlobalEntityEnum.I_ASP_NAV_1_REC,
						GlobalEntityEnum.I_ASP_NAV_2_REC,
						GlobalEntityEnum.I_ASP_ADF_1_REC,
						GlobalEntityEnum.I_ASP_ADF_2_REC,
						GlobalEntityEnum.I_ASP_MARKER_REC,
						GlobalEntityEnum.I_ASP_SPKR_REC
					}
				}
			};
			// Each of the fourteen volume entities has its own port, Port48 through Port61, in the
			// same channel order as the switch arrays.
			analogEntityPorts = new Dictionary<GlobalEntityEnum, PortId>
			{
				{
					GlobalEntityEnum.A_ASP_VHF_1_VOLUME,
					PortId.Port48
				},
				{
					GlobalEntityEnum.A_ASP_VHF_2_VOLUME,
					PortId.Port49
				},
				{
					GlobalEntityEnum.A_ASP_VHF_3_VOLUME,
					PortId.Port50
				},
				{
					GlobalEntityEnum.A_ASP_HF_1_VOLUME,
					PortId.Port51
				},
				{
					GlobalEntityEnum.A_ASP_HF_2_VOLUME,
					PortId.Port52
				},
				{
					GlobalEntityEnum.A_ASP_FLT_VOLUME,
					PortId.Port53
				},
				{
					GlobalEntityEnum.A_ASP_SVC_VOLUME,
					PortId.Port54
				},
				{
					GlobalEntityEnum.A_ASP_PA_VOLUME,
					PortId.Port55
				},
				{
					GlobalEntityEnum.A_ASP_NAV_1_VOLUME,
					PortId.Port56
				},
				{
					GlobalEntityEnum.A_ASP_NAV_2_VOLUME,
					PortId.Port57
				},
				{
					GlobalEntityEnum.A_ASP_ADF_1_VOLUME,
					PortId.Port58
				},
				{
					GlobalEntityEnum.A_ASP_ADF_2_VOLUME,
					PortId.Port59
				},
				{
					GlobalEntityEnum.A_ASP_MARKER_VOLUME,
					PortId.Port60
				},
				{
					GlobalEntityEnum.A_ASP_SPKR_VOLUME,
					PortId.Port61
				}
			};
			// Panel 1 keeps the names as listed. For panel 2 the call is RenameEntities("_ASP",
			// "_ASP2").
			if (panelIndex != 1)
			{
				RenameEntities("_ASP", "_ASP" + panelIndex);
			}
		}
	}

	/// <summary>
	/// Unlike the audio selector, this panel has a fixed device id and no index parameter.
	/// </summary>
	private class TransponderPanel : CduDeviceBase
	{
		private int instanceIndex;

		private bool isEnabled;

		public TransponderPanel(CduPortDevice owner) : base(owner, DeviceId.Device_21)
		{
			fireEntitiesByPort = new Dictionary<PortId, GlobalEntityEnum?[]>
			{
				{
					PortId.Port1,
					new GlobalEntityEnum?[]
					{
						GlobalEntityEnum.S_XPDR_IDENT
					}
				}
			};

			// ALT_SOURCE and SELECTOR each have a null first slot, so only their second slot is
			// bound to a pin, on bits 0 and 1 of Port1_In. S_XPDR_MODE has six slots on pins 6, 5,
			// 4, 3, 2 and 7 of the same port.
			pinsByEntity = new Dictionary<GlobalEntityEnum, PortBinding[]>
			{
				{
					GlobalEntityEnum.S_XPDR_ALT_SOURCE,
					new PortBinding[2]
					{
						null,
						new PortBinding(PortId.Port1_In, 0)
					}
				},
				{
					GlobalEntityEnum.S_XPDR_SELECTOR,
					new PortBinding[2]
					{
						null,
						new PortBinding(PortId.Port1_In, 1)
					}
				},
				{
					GlobalEntityEnum.S_XPDR_MODE,
					new PortBinding[6]
					{
						new PortBinding(PortId.Port1_In, 6),
						new PortBinding(PortId.Port1_In, 5),
						new PortBinding(PortId.Port1_In, 4),
						new PortBinding(PortId.Port1_In, 3),
						new PortBinding(PortId.Port1_In, 2),
						new PortBinding(PortId.Port1_In, 7)
					}
				}
			};

			// Slots 1 to 3 are null, so only slot 0 (FAIL) and slots 4 and 5 (ATC_1, ATC_2) carry
			// an indicator entity.
			selcalEntitiesByPort = new Dictionary<PortId, GlobalEntityEnum?[]>
			{
				{
					PortId.Port16,
					new GlobalEntityEnum?[6]
					{
						GlobalEntityEnum.I_XPDR_FAIL,
						null,
						null,
						null,
						GlobalEntityEnum.I_XPDR_ATC_1,
						GlobalEntityEnum.I_XPDR_ATC_2
					}
				}
			};
			// The four knob entities take Port48 to Port51, which the audio selector uses for
			// volumes, but here they go into the encoder table instead of the analog table.
			encoderEntityPorts = new Dictionary<GlobalEntityEnum, PortId>
			{
				{
					GlobalEntityEnum.E_RADIO_XPDR_INNER_LEFT,
					PortId.Port48
				},
				{
					GlobalEntityEnum.E_RADIO_XPDR_OUTER_LEFT,
					PortId.Port49
				},
				{
					GlobalEntityEnum.E_RADIO_XPDR_INNER_RIGHT,
					PortId.Port50
				},
				{
					GlobalEntityEnum.E_RADIO_XPDR_OUTER_RIGHT,
					PortId.Port51
				}
			};
		}

		/// <summary>
		/// A fixed name, whatever the device id.
		/// </summary>
		public override string DeviceName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return "XPDR";
			}
		}
	}

	/// <summary>
	/// Pairs an axis with the device, port and axis index that supply it.
	/// </summary>
	private class AxisBinding
	{
		public DeviceId device;

		public PortId port;

		public int axisIndex;

		public AxisBinding(DeviceId deviceId, PortId portId, int axis)
		{
			device = deviceId;
			port = portId;
			axisIndex = axis;
		}
	}

	private partial class CduPortDevice
	{
		private readonly string nodeName;

		private TreeNode treeNode;

		private CduKeypad owner;

		private int? cachedIndex;

		private string label;

		/// <summary>
		/// This map and the two below are keyed first by one byte and then by a second byte, and
		/// they start empty.
		/// </summary>
		private Dictionary<byte, Dictionary<byte, byte>> signalMap = new Dictionary<byte, Dictionary<byte, byte>>();

		private Dictionary<byte, Dictionary<byte, int>> valueMap = new Dictionary<byte, Dictionary<byte, int>>();

		private Dictionary<byte, Dictionary<byte, int>> limitMap = new Dictionary<byte, Dictionary<byte, int>>();

		/// <summary>
		/// Child panels are keyed by a byte and start empty.
		/// </summary>
		private Dictionary<byte, CduDeviceBase> childPanels = new Dictionary<byte, CduDeviceBase>();

		/// <summary>
		/// Elevator trim reads axis 1 of Analog3 on Device_20, and speedbrake reads axis 0 of
		/// Analog5 on Device_12.
		/// </summary>
		private Dictionary<AxisTypeEnum, AxisBinding> axisBindings = new Dictionary<AxisTypeEnum, AxisBinding>
		{
			{
				AxisTypeEnum.ElevTrim,
				new AxisBinding(DeviceId.Device_20, PortId.Analog3, 1)
			},
			{
				AxisTypeEnum.Speedbrake,
				new AxisBinding(DeviceId.Device_12, PortId.Analog5, 0)
			}
		};

		/// <summary>
		/// Returns false here, and being virtual it can be overridden.
		/// </summary>
		public virtual bool IsRoot
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return false;
			}
		}

		public virtual string Key
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return nodeName;
			}
		}

		/// <summary>
		/// The node text is read once from DisplayText here, so it reflects only the state present
		/// at construction.
		/// </summary>
		public CduPortDevice(CduKeypad keypad)
		{
			owner = keypad;
			treeNode = new TreeNode(DisplayText);
		}
	}
}
