/*
 * Defines the panel classes nested in CockpitBridge, each tied to a board session and a name
 * through its BoardCapabilities base. McpPanel's constructor fills lookup tables: input indices to
 * GlobalEntityEnum values, entities to indicator indices, and entities to ordered index sets.
 * RadioPanel and TransponderPanel turn on seven-segment output for their session, and RadioPanel
 * reads its radio id from a "radio" XML element. Most behaviour methods fetch a delegate from
 * Module1.Invoke by a fixed integer key, cast it to a private delegate type, and call it with the
 * panel as the first argument. RmpPanel here holds state fields and plain accessors.
 */
using BeldaLor;
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using AlteLin;

internal partial class CockpitBridge : IPanelView, IDeviceNotifier, IHardwareProvider, IXmlConfigurable2
{
	internal partial class McpPanel : MappedPanelBase
	{
		/// <summary>
		/// Builds every lookup table at construction. Each dictionary initializer calls Add, so a
		/// repeated key throws ArgumentException and the panel is not created.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal McpPanel(BoardCapabilities context, string name, int session) : base(context, name, session, false)
		{
			// Sixteen consecutive indices, 209 through 224.
			LedIndices = new int[] { 209, 210, 211, 212, 213, 214, 215, 216, 217, 218, 219, 220, 221, 222, 223, 224 };

			// Keys here are mostly one above the PrimaryIndexMap key for the same entity, for
			// example 33 and 34 for E_MCP_COURSE1, or 59 and 60 for E_MCP_EFIS1_BARO. E_MCP_ALT
			// breaks the pattern: 42 is in both maps.
			AlternateIndexMap = new Dictionary<int, GlobalEntityEnum>()
			{
				{
					34,
					GlobalEntityEnum.E_MCP_COURSE1
				},
				{
					36,
					GlobalEntityEnum.E_MCP_SPEED
				},
				{
					38,
					GlobalEntityEnum.E_MCP_HEADING
				},
				{
					42,
					GlobalEntityEnum.E_MCP_ALT
				},
				{
					44,
					GlobalEntityEnum.E_MCP_VS
				},
				{
					46,
					GlobalEntityEnum.E_MCP_COURSE2
				},
				{
					58,
					GlobalEntityEnum.E_MCP_EFIS1_MINIMUMS
				},
				{
					60,
					GlobalEntityEnum.E_MCP_EFIS1_BARO
				}
			};

			// Several keys may share one entity. E_MCP_ALT is reached from both 41 and 42.
			PrimaryIndexMap = new Dictionary<int, GlobalEntityEnum>()
			{
				{
					33,
					GlobalEntityEnum.E_MCP_COURSE1
				},
				{
					35,
					GlobalEntityEnum.E_MCP_SPEED
				},
				{
					37,
					GlobalEntityEnum.E_MCP_HEADING
				},
				{
					42,
					GlobalEntityEnum.E_MCP_ALT
				},
				{
					41,
					GlobalEntityEnum.E_MCP_ALT
				},
				{
					43,
					GlobalEntityEnum.E_MCP_VS
				},
				{
					45,
					GlobalEntityEnum.E_MCP_COURSE2
				},
				{
					57,
					GlobalEntityEnum.E_MCP_EFIS1_MINIMUMS
				},
				{
					59,
					GlobalEntityEnum.E_MCP_EFIS1_BARO
				}
			};
			// Runs the other way, from entity to index. Values span 193–207 and 225–227, with 200
			// unused. CMD and CWS are interleaved: CMD_A 204, CWS_A 205, CMD_B 206, CWS_B 207.
			this.IndicatorIndexMap = new Dictionary<GlobalEntityEnum, int>
			{
				{
					GlobalEntityEnum.I_MCP_FCCA,
					225
				},
				{
					GlobalEntityEnum.I_MCP_AT,
					226
				},
				{
					GlobalEntityEnum.I_MCP_N1,
					193
				},
				{
					GlobalEntityEnum.I_MCP_SPEED,
					194
				},
				{
					GlobalEntityEnum.I_MCP_VNAV,
					195
				},
				{
					GlobalEntityEnum.I_MCP_FCCB,
					227
				},
				{
					GlobalEntityEnum.I_MCP_LVLCHANGE,
					196
				},
				{
					GlobalEntityEnum.I_MCP_HDG_SEL,
					197
				},
				{
					GlobalEntityEnum.I_MCP_LNAV,
					198
				},
				{
					GlobalEntityEnum.I_MCP_VORLOC,
					199
				},
				{
					GlobalEntityEnum.I_MCP_APP,
					201
				},
				{
					GlobalEntityEnum.I_MCP_ALT_HOLD,
					202
				},
				{
					GlobalEntityEnum.I_MCP_VS,
					203
				},
				{
					GlobalEntityEnum.I_MCP_CMD_A,
					204
				},
				{
					GlobalEntityEnum.I_MCP_CMD_B,
					206
				},
				{
					GlobalEntityEnum.I_MCP_CWS_A,
					205
				},
				{
					GlobalEntityEnum.I_MCP_CWS_B,
					207
				}
			};
			// Two inputs can feed one entity: 7 and 8 both give S_MCP_SPEED_INT, and 16 and 18
			// both give S_MCP_ALT_INT. Indices 11, 77–80 and 88 have no entry.
			StateIndexMap = new Dictionary<int, GlobalEntityEnum>
			{
				{
					2,
					GlobalEntityEnum.S_MCP_FD1
				},
				{
					3,
					GlobalEntityEnum.S_MCP_AT
				},
				{
					4,
					GlobalEntityEnum.S_MCP_N1
				},
				{
					5,
					GlobalEntityEnum.S_MCP_SPEED
				},
				{
					6,
					GlobalEntityEnum.S_MCP_CO
				},
				{
					7,
					GlobalEntityEnum.S_MCP_SPEED_INT
				},
				{
					8,
					GlobalEntityEnum.S_MCP_SPEED_INT
				},
				{
					9,
					GlobalEntityEnum.S_MCP_VNAV
				},
				{
					10,
					GlobalEntityEnum.S_MCP_LEVEL_CHANGE
				},
				{
					12,
					GlobalEntityEnum.S_MCP_HDG_SEL
				},
				{
					13,
					GlobalEntityEnum.S_MCP_LNAV
				},
				{
					14,
					GlobalEntityEnum.S_MCP_VORLOC
				},
				{
					15,
					GlobalEntityEnum.S_MCP_APP
				},
				{
					16,
					GlobalEntityEnum.S_MCP_ALT_INT
				},
				{
					17,
					GlobalEntityEnum.S_MCP_ALT_HOLD
				},
				{
					18,
					GlobalEntityEnum.S_MCP_ALT_INT
				},
				{
					19,
					GlobalEntityEnum.S_MCP_VS
				},
				{
					20,
					GlobalEntityEnum.S_MCP_CMD_A
				},
				{
					21,
					GlobalEntityEnum.S_MCP_CWS_A
				},
				{
					22,
					GlobalEntityEnum.S_MCP_AP_DISENGAGE
				},
				{
					23,
					GlobalEntityEnum.S_MCP_CMD_B
				},
				{
					24,
					GlobalEntityEnum.S_MCP_CWS_B
				},
				{
					25,
					GlobalEntityEnum.S_MCP_FD2
				},
				{
					73,
					GlobalEntityEnum.S_MCP_EFIS1_FPV
				},
				{
					74,
					GlobalEntityEnum.S_MCP_EFIS1_MTRS
				},
				{
					75,
					GlobalEntityEnum.S_MCP_EFIS1_CTR
				},
				{
					76,
					GlobalEntityEnum.S_MCP_EFIS1_TFC
				},
				{
					81,
					GlobalEntityEnum.S_MCP_EFIS1_WXR
				},
				{
					82,
					GlobalEntityEnum.S_MCP_EFIS1_STA
				},
				{
					83,
					GlobalEntityEnum.S_MCP_EFIS1_WPT
				},
				{
					84,
					GlobalEntityEnum.S_MCP_EFIS1_ARPT
				},
				{
					85,
					GlobalEntityEnum.S_MCP_EFIS1_DATA
				},
				{
					86,
					GlobalEntityEnum.S_MCP_EFIS1_POS
				},
				{
					87,
					GlobalEntityEnum.S_MCP_EFIS1_TERR
				}
			};
			// Each entity owns an ordered array, and the order is kept as written.
			// S_MCP_BANK_LIMIT lists 52 and 53 before 49–51. SEL1 and SEL2 start with -1, which no
			// non-negative index equals.
			this.EntityIndexSets = new Dictionary<GlobalEntityEnum, int[]>
			{
				{
					GlobalEntityEnum.S_MCP_EFIS1_SEL1,
					new int[]
					{
						-1,
						69,
						70
					}
				},
				{
					GlobalEntityEnum.S_MCP_EFIS1_SEL2,
					new int[]
					{
						-1,
						71,
						72
					}
				},
				{
					GlobalEntityEnum.S_MCP_EFIS1_MODE,
					new int[]
					{
						65,
						66,
						67,
						68
					}
				},
				{
					GlobalEntityEnum.S_MCP_EFIS1_RANGE,
					new int[]
					{
						89,
						90,
						91,
						92,
						93,
						94,
						95,
						96
					}
				},
				{
					GlobalEntityEnum.S_MCP_BANK_LIMIT,
					new int[]
					{
						52,
						53,
						49,
						50,
						51
					}
				}
			};
		}

		/// <summary>
		/// Returns whatever the delegate under key 11862 yields for this panel and entity; null is
		/// a possible result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override int? GetEntityValue(GlobalEntityEnum entity)
		{
			return ((ValueGetter)Module1.Invoke.Invoke(11862)).Invoke(this, entity);
		}

		/// <summary>
		/// Switch events go to the delegate under key 11863 with this panel, the switch number and
		/// its state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnSwitchChanged(int switchNumber, int state)
		{
			((PairAction)Module1.Invoke.Invoke(11863)).Invoke(this, switchNumber, state);
		}

		/// <summary>
		/// Redraw logic lives in the delegate under key 11864.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshDisplay()
		{
			((ActionRefresh)Module1.Invoke.Invoke(11864)).Invoke(this);
		}

		/// <summary>
		/// Writes to an entity are routed through the delegate under key 11865.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void SetEntityState(GlobalEntityEnum entity, int value)
		{
			((EntityValueSetter)Module1.Invoke.Invoke(11865)).Invoke(this, entity, value);
		}


		private delegate bool FlagGetter(McpPanel panel);

		private delegate bool FlagQuery(McpPanel panel);

		private delegate bool FlagCheck(McpPanel panel);

		/// <summary>
		/// Each delegate type takes the panel in place of this, followed by the method's own
		/// arguments. If the object stored under a key has a different type, the cast throws
		/// InvalidCastException at the call.
		/// </summary>
		private delegate int? ValueGetter(McpPanel panel, GlobalEntityEnum entity);

		private delegate void PairAction(McpPanel panel, int switchNumber, int state);

		private delegate void ActionRefresh(McpPanel panel);

		private delegate void EntityValueSetter(McpPanel panel, GlobalEntityEnum entity, int value);
	}

	internal class RadioPanel : BoardOutput, DeviceNode
	{
		/// <summary>
		/// Public field read directly by GetRadioId, while SetRadioId writes through a delegate.
		/// </summary>
		internal RadioIDEnum? RadioId;

		/// <summary>
		/// Nullable, so an unset value stays distinct from false.
		/// </summary>
		private bool? powered;

		private GlobalEntityEnum activeFrequencyEntity;

		private GlobalEntityEnum standbyFrequencyEntity;

		private GlobalEntityEnum transferEntity;

		private GlobalEntityEnum volumeEntity;

		private GlobalEntityEnum selectorEntity;

		private bool isEnabled;

		private bool isTestMode;

		private int frequencyIndex;

		private int lastIndex;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public RadioIDEnum? GetRadioId()
		{
			return this.RadioId;
		}

		/// <summary>
		/// Unlike the getter, assignment goes through the delegate under key 11866. The constructor
		/// uses this path when loading the id from XML.
		/// </summary>
		[SpecialName]
		public void SetRadioId(RadioIDEnum? value)
		{
			((RadioIdSetter)Module1.Invoke.Invoke(11866)).Invoke(this, value);
		}

		/// <summary>
		/// Constant result; RmpPanel returns PanelKind.RMP instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public PanelKind GetPanelKind()
		{
			return PanelKind.Generic;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public bool? GetPowered()
		{
			return this.powered;
		}

		/// <summary>
		/// Stores the value directly with no further side effect.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public void SetPowered(bool? value)
		{
			this.powered = value;
		}

		/// <summary>
		/// Explicit interface member, visible only through a DeviceNode reference; it yields the
		/// base DeviceName.
		/// </summary>
		string DeviceNode.DeviceName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.DeviceName;
			}
		}

		/// <summary>
		/// Seven-segment output is enabled for the session before the config is read.
		/// </summary>
		internal RadioPanel(BoardCapabilities context, string name, int session) : base(context, name, session)
		{
			CockpitBridge.interfaceIT_7Segment_Enable(session, true);
			// With no XML, or no "radio" child, the radio id is left unset.
			XElement xelement = this.GetXml();
			if (xelement != null)
			{
				XElement xelement2 = xelement.Element("radio");
				if (xelement2 != null)
				{
					// Enum.Parse accepts a member name or numeric text and throws
					// ArgumentException otherwise, so a bad value aborts construction.
					this.SetRadioId((xelement2.Value == null) ? null : new RadioIDEnum?((RadioIDEnum)Enum.Parse(typeof(RadioIDEnum), xelement2.Value)));
				}
			}
		}

		/// <summary>
		/// Forwards the flag and index to the delegate under key 11867.
		/// </summary>
		public void SetIndicatorState(bool state, int index)
		{
			((FlagIndexSetter)Module1.Invoke.Invoke(11867)).Invoke(this, state, index);
		}

		public override void OnSwitchChanged(int switchNumber, int state)
		{
			((RadioPairAction)Module1.Invoke.Invoke(11868)).Invoke(this, switchNumber, state);
		}

		internal override void SetEntityState(GlobalEntityEnum entity, int value)
		{
			((RadioEntitySetter)Module1.Invoke.Invoke(11869)).Invoke(this, entity, value);
		}

		/// <summary>
		/// Reads come from the delegate under key 11870 and may return null.
		/// </summary>
		internal override int? GetEntityValue(GlobalEntityEnum entity)
		{
			return ((RadioEntityGetter)Module1.Invoke.Invoke(11870)).Invoke(this, entity);
		}

		/// <summary>
		/// Text and label output use separate delegates, keys 11871 and 11872.
		/// </summary>
		private void SetRadioText(string text)
		{
			((RadioTextSetter)Module1.Invoke.Invoke(11871)).Invoke(this, text);
		}

		private void SetRadioLabel(string text)
		{
			((RadioLabelSetter)Module1.Invoke.Invoke(11872)).Invoke(this, text);
		}

		private delegate void RadioIdSetter(RadioPanel panel, RadioIDEnum? value);

		private delegate void FlagIndexSetter(RadioPanel panel, bool state, int index);

		private delegate void RadioPairAction(RadioPanel panel, int switchNumber, int state);

		private delegate void RadioEntitySetter(RadioPanel panel, GlobalEntityEnum entity, int value);

		private delegate int? RadioEntityGetter(RadioPanel panel, GlobalEntityEnum entity);

		private delegate void RadioTextSetter(RadioPanel panel, string text);

		private delegate void RadioLabelSetter(RadioPanel panel, string text);
	}

	internal class TransponderPanel : BoardOutput
	{
		private bool isEnabled;

		private string codeText;

		private int mode;

		private int digitIndex;

		private int pendingDigit;

		private bool isIdentActive;

		/// <summary>
		/// The getter reads the field directly, but setting Mode runs the delegate under key 11873.
		/// In this code, that setter is the only route that writes through the property.
		/// </summary>
		private int Mode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.mode;
			}
			set
			{
				((IndexSetter)Module1.Invoke.Invoke(11873)).Invoke(this, value);
			}
		}

		/// <summary>
		/// Same seven-segment enable as RadioPanel, then a log line tagged "FDS". No XML is read
		/// here.
		/// </summary>
		internal TransponderPanel(BoardCapabilities context, string name, int session) : base(context, name, session)
		{
			CockpitBridge.interfaceIT_7Segment_Enable(session, true);
			Logger.Current.Log("FDS", "Implementing regular XPDR...", false);
		}

		/// <summary>
		/// Display refresh is handled by the delegate under key 11874.
		/// </summary>
		private void RefreshDisplay()
		{
			((RefreshHandler)Module1.Invoke.Invoke(11874)).Invoke(this);
		}

		internal override void SetEntityState(GlobalEntityEnum entity, int value)
		{
			((TransponderEntitySetter)Module1.Invoke.Invoke(11875)).Invoke(this, entity, value);
		}

		/// <summary>
		/// Passes one boolean to the delegate under key 11876.
		/// </summary>
		private void SetTransponderFlag(bool value)
		{
			((FlagSetter)Module1.Invoke.Invoke(11876)).Invoke(this, value);
		}

		internal override int? GetEntityValue(GlobalEntityEnum entity)
		{
			return ((TransponderEntityGetter)Module1.Invoke.Invoke(11877)).Invoke(this, entity);
		}

		/// <summary>
		/// Hands an index to the delegate under key 11878.
		/// </summary>
		private void SetIndexAt(int index)
		{
			((IndexUpdater)Module1.Invoke.Invoke(11878)).Invoke(this, index);
		}

		/// <summary>
		/// Switch changes go to the delegate under key 11879.
		/// </summary>
		public override void OnSwitchChanged(int switchNumber, int state)
		{
			((TransponderPairAction)Module1.Invoke.Invoke(11879)).Invoke(this, switchNumber, state);
		}

		private delegate void IndexSetter(TransponderPanel panel, int value);

		private delegate void RefreshHandler(TransponderPanel panel);

		private delegate void TransponderEntitySetter(TransponderPanel panel, GlobalEntityEnum entity, int value);

		private delegate void FlagSetter(TransponderPanel panel, bool value);

		private delegate int? TransponderEntityGetter(TransponderPanel panel, GlobalEntityEnum entity);

		private delegate void IndexUpdater(TransponderPanel panel, int index);

		private delegate void TransponderPairAction(TransponderPanel panel, int switchNumber, int state);
	}

	internal partial class RmpPanel : BoardOutput, DeviceNode
	{
		private bool? powered;

		/// <summary>
		/// Unlike RadioPanel, both accessors for the radio id read and write this field directly.
		/// </summary>
		private RadioIDEnum? radioId;

		/// <summary>
		/// Protected so derived panels can supply their own pin list.
		/// </summary>
		protected int[] SegmentPins;

		/// <summary>
		/// Internal, so other CockpitBridge code can read and change the page position directly.
		/// </summary>
		internal int selectedPage;

		internal int pageCount;

		/// <summary>
		/// Maps each entity to an integer count.
		/// </summary>
		internal Dictionary<GlobalEntityEnum, int> EntityCounts;

		/// <summary>
		/// Two separate display modes are tracked alongside each other.
		/// </summary>
		private RMPDisplayMode displayMode;

		private RMPDisplayMode secondaryDisplayMode;

		private int activeIndex;

		private int standbyIndex;

		private bool isLit;

		private int brightness;

		/// <summary>
		/// Keyed by pin number, holding one on/off flag per pin.
		/// </summary>
		private Dictionary<int, bool> pinStates;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public bool? GetPowered()
		{
			return this.powered;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public void SetPowered(bool? value)
		{
			this.powered = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public RadioIDEnum? GetRadioId()
		{
			return this.radioId;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public void SetRadioId(RadioIDEnum? value)
		{
			this.radioId = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public PanelKind GetPanelKind()
		{
			return PanelKind.RMP;
		}

		/// <summary>
		/// Exposes the base DeviceName only through the DeviceNode interface, the same way
		/// RadioPanel does.
		/// </summary>
		string DeviceNode.DeviceName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.DeviceName;
			}
		}
	}
}
