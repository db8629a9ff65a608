/*
 * Bridges several interfaces to UDP panel listeners. The bridge's private constructor runs
 * OpenListener for each entry of UdpListener.panelDescriptors and records any failure both in the
 * general log and on its own tree node. Each UdpListener holds per-board buffers for inputs,
 * outputs, analog values, displays and encoders. On construction it looks up the descriptor for
 * its panel id and runs InitializeModule unless that descriptor is the mother board. Listeners
 * live in the shared static listeners dictionary, which GetNames walks under a lock, while static
 * tables map panel sections to module lists and characters to display bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CyvoTor;
using ObdeTro;
using AlteLin;

namespace AlteLin
{
	internal partial class UdpHardwareBridge : IPanelView, IDeviceNotifier, IHardwareProvider, IAddressSource
	{
		/// <summary>
		/// Single shared instance; the constructor is private, so instances can only be created
		/// inside this class.
		/// </summary>
		private static UdpHardwareBridge instance;

		/// <summary>
		/// Log target for listener startup failures; the constructor logs errors against this node
		/// as well as to the general log.
		/// </summary>
		private TreeNode treeNode;

		private Dictionary<DeviceElement, HardwareAddress[]> hardwareMap;

		private List<HardwareAddress> activeAddresses;

		private List<HardwareAddress> pendingAddresses;

		private UdpHardwareBridge()
		{
			treeNode = new TreeNode();
			activeAddresses = new List<HardwareAddress>();
			pendingAddresses = new List<HardwareAddress>();
			// List.ForEach stops at the first descriptor whose OpenListener throws, so later
			// descriptors are not opened; the error is logged once with the exception and once
			// against the tree node.
			try
			{
				UdpListener.panelDescriptors.ForEach(OpenListener);
			}
			catch (Exception ex)
			{
				Logger.Current.Log(SismoSupport.ModuleKey, "Error listening on UDP port", ex, true, false, false);
				Logger.Current.Log(treeNode, SismoSupport.ModuleKey, "Error listening on UDP port", true, false);
			}
		}

		/// <summary>
		/// This and the other empty-bodied members below have no effect when called on the bridge.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIndicator(HardwareAddress address, IndicatorCommand command)
		{
		}

		/// <summary>
		/// Yields one label per listener: descriptor name, decimal id, then the id's high and low
		/// bytes in two-digit hex, so id 258 ends in "258 (01:02)". Because this is an iterator,
		/// the lock is taken when enumeration starts and held between yields until it ends or is
		/// disposed, so a slow consumer blocks other code locking the dictionary.
		/// </summary>
		public IEnumerable<string> GetNames()
		{
			lock (listeners)
			{
				foreach (UdpListener current in listeners.Values)
				{
					// Only the low byte is masked; an id above 0xFFFF prints more than two hex
					// digits before the colon.
					yield return $"{current.descriptor.Name} {current.id} ({current.id >> 8:X2}:{current.id & 0xFF:X2})";
				}
			}
		}

		/// <summary>
		/// Reports the shared module key as this bridge's name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public string Name()
		{
			return SismoSupport.ModuleKey;
		}

		/// <summary>
		/// Reports the bridge as active unconditionally.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsActive()
		{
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
		public void Shutdown()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetEntityState(BeldaLor.GlobalEntityId entityId, bool state, bool force)
		{
		}

		private static Dictionary<GlobalEntityEnum, ElementNode> entityNodes = new Dictionary<GlobalEntityEnum, ElementNode>();

		private static Dictionary<int, int[]> channelRanges = new Dictionary<int, int[]>();

		/// <summary>
		/// Shared by the whole process and keyed by int; GetNames locks on this dictionary itself,
		/// so code that changes it needs the same lock to avoid racing with GetNames.
		/// </summary>
		public static Dictionary<int, UdpListener> listeners = new Dictionary<int, UdpListener>();

		/// <summary>
		/// Plain data record with no behaviour; only inputs, outputs, scale and byteMask start with
		/// non-default values, so the nullable fields start null and the other ints at zero.
		/// </summary>
		public class ElementNode
		{
			public ElementNode[] children;

			public ElementNode[] links;

			public int index;

			public bool inverted;

			public int id;

			public int? minimum;

			public int? maximum;

			public int offset;

			public int length;

			public int? decimals;

			public int digits;

			public int[] segments;

			public int? lowLimit;

			public int? highLimit;

			public int? step;

			public int bit;

			public int? defaultValue;

			public PlaybackSpeedControl.GainSetting category;

			/// <summary>
			/// Start as empty arrays rather than null, so they can be enumerated before anything
			/// assigns them.
			/// </summary>
			public int[] inputs = new int[0];

			public int[] outputs = new int[0];

			public int scale = 1;

			public int byteMask = 255;
		}

		public partial class UdpListener
		{
			/// <summary>
			/// MB is 1026 and MCP is 1151; the following members continue by one, MIP 1152 through
			/// AFT_OVH 1155. ListenerDescriptor copies these numbers into its Id.
			/// </summary>
			public enum PanelSection
			{
				MB = 1026,
				MCP = 1151,
				MIP,
				PEDESTAL,
				FWD_OVH,
				AFT_OVH
			}

			/// <summary>
			/// Members take implicit values from 0 in declaration order, so inserting or reordering
			/// members changes their numbers.
			/// </summary>
			public enum availableModulesEnum
			{
				COM1,
				RMP1,
				NAV1,
				RMP2,
				ADF1,
				DUALADF,
				ASP1,
				ASP1V3,
				COM2,
				NAV2,
				ADF2,
				ASP2,
				ASP2V3,
				FIREPANEL,
				CARGOFIRE,
				WXRADAR,
				ATC,
				TRIM,
				TRIMV4,
				SELCAL,
				CABDOOR,
				ELT,
				LEDEVICES,
				IRS,
				DOME,
				ASPOBS,
				OXYGEN,
				FLTREC,
				STALLWARN,
				CABALT,
				EEC,
				FLTCTRLS,
				NAVIGATION,
				ELEC,
				STBYPWR,
				GENERATORS,
				OHCENTER,
				WINDOWHEAT,
				HYDRAULIC,
				DOORS,
				CABTEMP,
				BLEED,
				PRESSURIZATION,
				PRESSURIZATION_ALPS,
				OHLOWER,
				ANTIICE,
				FUEL,
				GEAR,
				AUTOBRAKE,
				MIPLOWER,
				GPWS,
				FOWING,
				CPTWING
			}

			/// <summary>
			/// Shown by GetNames in decimal and split into two hex bytes.
			/// </summary>
			public int id;

			public int? timeout;

			private bool[] inputStates;

			private bool[] lastInputStates;

			private bool[] outputStates;

			private bool[] lastOutputStates;

			private bool[] pendingOutputs;

			private bool[] forcedOutputs;

			private byte[] analogValues;

			private bool[] analogChanged;

			private byte[] displayDigits;

			private byte[] lastDisplayDigits;

			private byte[] displayBrightness;

			private int[] encoderValues;

			private bool initialized;

			private bool[] relays;

			private bool connected;

			private bool dirty;

			private int sequence;

			private UdpClient client;

			private IPEndPoint endPoint;

			private byte backlight;

			internal Dictionary<int, bool[]> channelMap;

			private Dictionary<GlobalEntityEnum, double> lastValues;

			public int? selectedId;

			public bool isMotherBoard;

			public ListenerDescriptor descriptor;

			private bool powered;

			private bool available;

			/// <summary>
			/// Buffer sizes are fixed here: 64 input and output flags, 16 analog bytes, 32 display
			/// bytes, 15 encoder values and 3 relay flags. Every index used on them must stay
			/// within those ranges, and each "last" array matches its counterpart's length.
			/// </summary>
			internal UdpListener(int id, IPEndPoint endPoint, int panelId)
			{
				inputStates = new bool[64];
				lastInputStates = new bool[64];
				outputStates = new bool[64];
				lastOutputStates = new bool[64];
				pendingOutputs = new bool[64];
				forcedOutputs = new bool[64];
				analogValues = new byte[16];
				analogChanged = new bool[16];
				displayDigits = new byte[32];
				lastDisplayDigits = new byte[32];
				displayBrightness = new byte[32];
				encoderValues = new int[15];
				relays = new bool[3];
				lastValues = new Dictionary<GlobalEntityEnum, double>();
				ListenerFilter filter = new ListenerFilter();
				filter.panelId = panelId;
				this.id = id;
				this.endPoint = endPoint;
				// Takes the first descriptor the filter accepts. If none matches, FirstOrDefault
				// returns the default struct, whose Section is 0 and Name is null.
				descriptor = panelDescriptors.Where(filter.Matches).FirstOrDefault();
				client = new UdpClient();
				// Only an MB section skips InitializeModule. Every other section, including the
				// unmatched default, runs it after all buffers and the descriptor are set.
				isMotherBoard = descriptor.Section == PanelSection.MB;
				if (!isMotherBoard)
				{
					InitializeModule();
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void SetConnected(bool connected)
			{
				this.connected = connected;
			}

			/// <summary>
			/// Pairs of related modules. DUALADF appears in two pairs, with ADF1 and with ADF2, and
			/// both members of each pair sit in the same panel list of modulesByPanel.
			/// </summary>
			public static availableModulesEnum[][] moduleGroups = new availableModulesEnum[][]
			{
				new availableModulesEnum[]
				{
					availableModulesEnum.RMP1,
					availableModulesEnum.COM1
				},
				new availableModulesEnum[]
				{
					availableModulesEnum.RMP2,
					availableModulesEnum.COM2
				},
				new availableModulesEnum[]
				{
					availableModulesEnum.ASP1,
					availableModulesEnum.ASP1V3
				},
				new availableModulesEnum[]
				{
					availableModulesEnum.ASP2,
					availableModulesEnum.ASP2V3
				},
				new availableModulesEnum[]
				{
					availableModulesEnum.ADF1,
					availableModulesEnum.DUALADF
				},
				new availableModulesEnum[]
				{
					availableModulesEnum.ADF2,
					availableModulesEnum.DUALADF
				},
				new availableModulesEnum[]
				{
					availableModulesEnum.TRIM,
					availableModulesEnum.TRIMV4
				},
				new availableModulesEnum[]
				{
					availableModulesEnum.PRESSURIZATION,
					availableModulesEnum.PRESSURIZATION_ALPS
				}
			};

			/// <summary>
			/// Assigns every availableModulesEnum member to exactly one panel: 16 forward overhead,
			/// 10 aft overhead, 21 pedestal and 6 MIP, 53 in total. MB and MCP have no entry, so
			/// the indexer throws KeyNotFoundException for them and TryGetValue returns false.
			/// </summary>
			public static Dictionary<PanelSection, availableModulesEnum[]> modulesByPanel = new Dictionary<PanelSection, availableModulesEnum[]>
			{
				{
					PanelSection.FWD_OVH,
					new availableModulesEnum[]
					{
						availableModulesEnum.FLTCTRLS,
						availableModulesEnum.NAVIGATION,
						availableModulesEnum.ELEC,
						availableModulesEnum.STBYPWR,
						availableModulesEnum.GENERATORS,
						availableModulesEnum.OHCENTER,
						availableModulesEnum.WINDOWHEAT,
						availableModulesEnum.HYDRAULIC,
						availableModulesEnum.DOORS,
						availableModulesEnum.CABTEMP,
						availableModulesEnum.BLEED,
						availableModulesEnum.PRESSURIZATION,
						availableModulesEnum.PRESSURIZATION_ALPS,
						availableModulesEnum.OHLOWER,
						availableModulesEnum.ANTIICE,
						availableModulesEnum.FUEL
					}
				},
				{
					PanelSection.AFT_OVH,
					new availableModulesEnum[]
					{
						availableModulesEnum.ELT,
						availableModulesEnum.LEDEVICES,
						availableModulesEnum.IRS,
						availableModulesEnum.DOME,
						availableModulesEnum.ASPOBS,
						availableModulesEnum.OXYGEN,
						availableModulesEnum.FLTREC,
						availableModulesEnum.STALLWARN,
						availableModulesEnum.CABALT,
						availableModulesEnum.EEC
					}
				},
				{
					PanelSection.PEDESTAL,
					new availableModulesEnum[]
					{
						availableModulesEnum.COM1,
						availableModulesEnum.RMP1,
						availableModulesEnum.NAV1,
						availableModulesEnum.ADF1,
						availableModulesEnum.ASP1,
						availableModulesEnum.ASP1V3,
						availableModulesEnum.COM2,
						availableModulesEnum.RMP2,
						availableModulesEnum.NAV2,
						availableModulesEnum.ADF2,
						availableModulesEnum.DUALADF,
						availableModulesEnum.ASP2,
						availableModulesEnum.ASP2V3,
						availableModulesEnum.FIREPANEL,
						availableModulesEnum.CARGOFIRE,
						availableModulesEnum.WXRADAR,
						availableModulesEnum.ATC,
						availableModulesEnum.TRIM,
						availableModulesEnum.TRIMV4,
						availableModulesEnum.SELCAL,
						availableModulesEnum.CABDOOR
					}
				},
				{
					PanelSection.MIP,
					new availableModulesEnum[]
					{
						availableModulesEnum.GEAR,
						availableModulesEnum.AUTOBRAKE,
						availableModulesEnum.MIPLOWER,
						availableModulesEnum.GPWS,
						availableModulesEnum.FOWING,
						availableModulesEnum.CPTWING
					}
				}
			};

			/// <summary>
			/// One descriptor per PanelSection, in enum order. The bridge constructor opens a
			/// listener for each, and each listener's constructor searches this list for its own
			/// panel.
			/// </summary>
			public static List<ListenerDescriptor> panelDescriptors = new List<ListenerDescriptor>
			{
				new ListenerDescriptor(PanelSection.MB, "Sismo Mother Board"),
				new ListenerDescriptor(PanelSection.MCP, "Sismo MCP"),
				new ListenerDescriptor(PanelSection.MIP, "Sismo MIP"),
				new ListenerDescriptor(PanelSection.PEDESTAL, "Sismo Pedestal"),
				new ListenerDescriptor(PanelSection.FWD_OVH, "Sismo FWD Overhead"),
				new ListenerDescriptor(PanelSection.AFT_OVH, "Sismo AFT Overhead")
			};

			/// <summary>
			/// Character-to-display-byte table. Keys are case-sensitive, so 'D' or 'T' is absent
			/// while 'd' and 't' are present. Some characters share a value, '1' with 'I' and '5'
			/// with 'S', so a byte cannot always be mapped back to one character.
			/// </summary>
			private static Dictionary<char, byte> segmentMap = new Dictionary<char, byte>
			{
				{
					'0',
					126
				},
				{
					'1',
					48
				},
				{
					'2',
					109
				},
				{
					'3',
					121
				},
				{
					'4',
					51
				},
				{
					'5',
					91
				},
				{
					'6',
					95
				},
				{
					'7',
					112
				},
				{
					'8',
					127
				},
				{
					'9',
					123
				},
				{
					' ',
					0
				},
				{
					'.',
					128
				},
				{
					'-',
					1
				},
				{
					'A',
					119
				},
				{
					'd',
					61
				},
				{
					'E',
					79
				},
				{
					'F',
					71
				},
				{
					'I',
					48
				},
				{
					'L',
					14
				},
				{
					'N',
					118
				},
				{
					'P',
					103
				},
				{
					'S',
					91
				},
				{
					't',
					15
				},
				{
					'W',
					62
				},
				{
					'H',
					23
				}
			};

			internal struct ListenerDescriptor
			{
				private PanelSection section;

				private int id;

				private string name;

				public PanelSection Section
				{
					[MethodImpl(MethodImplOptions.NoInlining)]
					readonly get
					{
						return section;
					}
					[MethodImpl(MethodImplOptions.NoInlining)]
					set
					{
						section = value;
					}
				}

				public int Id
				{
					[MethodImpl(MethodImplOptions.NoInlining)]
					readonly get
					{
						return id;
					}
					[MethodImpl(MethodImplOptions.NoInlining)]
					set
					{
						id = value;
					}
				}

				public string Name
				{
					[MethodImpl(MethodImplOptions.NoInlining)]
					readonly get
					{
						return name;
					}
					[MethodImpl(MethodImplOptions.NoInlining)]
					set
					{
						name = value;
					}
				}

				/// <summary>
				/// Every field is assigned first to satisfy struct definite-assignment rules before
				/// the property setters are called on this. Id then takes the section's numeric
				/// value; for example, MCP gives 1151.
				/// </summary>
				internal ListenerDescriptor(PanelSection section, string name)
				{
					this.section = default(PanelSection);
					this.id = 0;
					this.name = null;
					Name = name;
					Id = (int)section;
					Section = section;
				}
			}

			private sealed partial class ListenerFilter
			{
				/// <summary>
				/// Set by the listener constructor to the panel id it is looking for, before
				/// Matches is handed to the descriptor search.
				/// </summary>
				public int panelId;

				[MethodImpl(MethodImplOptions.NoInlining)]
				public ListenerFilter()
				{
				}
			}
		}
	}
}
