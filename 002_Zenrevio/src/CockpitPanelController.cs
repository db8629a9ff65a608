/*
 * Builds the lookup tables that tie a serial-connected panel's input labels, key codes, LED output
 * names and analog inputs to GlobalEntityEnum values. The private constructor fills every table in
 * a fixed order. It registers each switch label, including those listed in SwitchLabels, and binds
 * each analog input name to a brightness or volume handler. It then flattens the six-row indicator
 * grid into AllEntities and subscribes to settings changes and FMS state changes. The remaining
 * members keep the power and standby flags, hold the per-panel state fields, and answer interface
 * calls with fixed values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BeldaLor;
using CyvoTor;
using ObdeTro;

internal partial class CockpitPanelController : SerialConnection, IPanelView, IDeviceNotifier
{
	/// <summary>
	/// Reads and writes the isPowered field directly. Setting it raises no event and changes no
	/// other field, so any refresh that depends on power must be started by the caller.
	/// </summary>
	public bool IsPowered
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.isPowered;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.isPowered = value;
		}
	}

	/// <summary>
	/// Reads and writes the isStandby field directly, with no side effects, in the same way as
	/// IsPowered.
	/// </summary>
	public bool IsStandby
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.isStandby;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.isStandby = value;
		}
	}

	/// <summary>
	/// Being private, this constructor can only run from inside the class, which fits the static
	/// sharedInstance field. The order of steps matters: SwitchLabels must be complete before the
	/// registration loop reads it, and EntityRows must exist before AllEntities is derived from it.
	/// Both event subscriptions give the singleton event sources a reference to this instance, so
	/// it stays reachable for as long as those sources live.
	/// </summary>
	private CockpitPanelController()
	{
		// Starts empty and is keyed and valued by plain strings. Nothing in the constructor adds
		// entries to it.
		this.receivedValues = new Dictionary<string, string>();
		this.pendingText = "";
		// Both flags start true, so the first pass over this state is marked as a first update
		// that needs a full refresh.
		this.firstUpdate = true;
		this.refreshRequired = true;
		// DateTime.MinValue sorts before every real timestamp, so any comparison against it treats
		// no update as having happened yet.
		this.lastUpdateTime = DateTime.MinValue;
		// A flat array of eighteen integers. The even positions count 0 through 8 in order, and
		// the odd positions rise from 0 to 810. The table is built once here and kept for the life
		// of the controller in gaugeCalibration.
		this.gaugeCalibration = new CalibrationTable(new int[]
		{
			0,
			0,
			1,
			113,
			2,
			242,
			3,
			340,
			4,
			454,
			5,
			536,
			6,
			624,
			7,
			725,
			8,
			810
		});
		// These tables start empty. Of them, only SwitchLabels, CduKeyMap, ShortKeyMap,
		// HoldDurations, LedNames, LedGroupNames and BrightnessBindings receive entries later in
		// this constructor. GroupMembers, IntegerStates, EventTimes and IndicatorStates stay empty
		// here.
		this.GroupMembers = new Dictionary<string, List<GlobalEntityEnum>>();
		this.SwitchLabels = new Dictionary<GlobalEntityEnum, string[]>();
		this.HoldDurations = new Dictionary<GlobalEntityEnum, double>();
		this.LedNames = new Dictionary<GlobalEntityEnum, string>();
		this.CduKeyMap = new Dictionary<string, GlobalEntityEnum>();
		this.LedGroupNames = new Dictionary<GlobalEntityEnum, string[]>();
		this.IntegerStates = new Dictionary<GlobalEntityEnum, int>();
		this.ShortKeyMap = new Dictionary<string, GlobalEntityEnum>();
		this.EventTimes = new Dictionary<GlobalEntityEnum, DateTime>();
		this.IndicatorStates = new Dictionary<GlobalEntityEnum, CyvoTor.IndicatorState>();
		this.BrightnessBindings = new Dictionary<string, CockpitPanelController.InputHandler>();
		// Only COM1 and COM2 are seeded, both as false. Reading any other RadioIDEnum key through
		// the indexer throws KeyNotFoundException, so a caller that needs another radio must add
		// it first or use TryGetValue.
		this.RadioPower = new Dictionary<RadioIDEnum, bool>
		{
			{
				RadioIDEnum.COM1,
				false
			},
			{
				RadioIDEnum.COM2,
				false
			}
		};
		// Six rows of eight entries each. I_NONE fills two slots, and I_MIP_TAKEOFF_CONFIG and
		// I_MIP_CABIN_ALTITUDE each appear twice in the fourth row. The flattened AllEntities list
		// therefore holds forty-eight items, including these repeats and the I_NONE entries.
		this.EntityRows = new GlobalEntityEnum[][]
		{
			new GlobalEntityEnum[]
			{
				GlobalEntityEnum.I_MC_OVHT,
				GlobalEntityEnum.I_MC_ELEC,
				GlobalEntityEnum.I_MC_FLT_CONT,
				GlobalEntityEnum.I_FW_CP,
				GlobalEntityEnum.I_MC_IRS,
				GlobalEntityEnum.I_MC_APU,
				GlobalEntityEnum.I_MC_FUEL,
				GlobalEntityEnum.I_MC_CP
			},
			new GlobalEntityEnum[]
			{
				GlobalEntityEnum.I_MIP_ASA_FMC_1,
				GlobalEntityEnum.I_MIP_ASA_ATA_1,
				GlobalEntityEnum.I_MIP_SPOILER_ARMED,
				GlobalEntityEnum.I_MIP_BELOW_GS_CP,
				GlobalEntityEnum.I_MIP_ASA_APA_1,
				GlobalEntityEnum.I_MIP_ASA_ATR_1,
				GlobalEntityEnum.I_MIP_ASA_APR_1,
				GlobalEntityEnum.I_MIP_SPEEDBRAKE_DO_NOT_ARM
			},
			new GlobalEntityEnum[]
			{
				GlobalEntityEnum.I_MIP_LE_FLAP_TRANSIT,
				GlobalEntityEnum.I_MIP_GEAR_RIGHT_DOWN,
				GlobalEntityEnum.I_MIP_GEAR_NOSE_TRANSIT,
				GlobalEntityEnum.I_MIP_GEAR_LEFT_TRANSIT,
				GlobalEntityEnum.I_OH_GEAR_NOSE_DOWN,
				GlobalEntityEnum.I_MIP_LE_FLAP_EXT,
				GlobalEntityEnum.I_MIP_GEAR_RIGHT_TRANSIT,
				GlobalEntityEnum.I_MIP_GEAR_LEFT_DOWN
			},
			new GlobalEntityEnum[]
			{
				GlobalEntityEnum.I_MIP_STAB_OUT_OF_TRIM,
				GlobalEntityEnum.I_MIP_TAKEOFF_CONFIG,
				GlobalEntityEnum.I_MIP_CABIN_ALTITUDE,
				GlobalEntityEnum.I_MIP_AUTOBRAKE_DISARM,
				GlobalEntityEnum.I_MIP_TAKEOFF_CONFIG,
				GlobalEntityEnum.I_MIP_CABIN_ALTITUDE,
				GlobalEntityEnum.I_NONE,
				GlobalEntityEnum.I_MIP_ANTI_SKID_INOP
			},
			new GlobalEntityEnum[]
			{
				GlobalEntityEnum.I_MIP_ASA_FMC_2,
				GlobalEntityEnum.I_MIP_ASA_ATA_2,
				GlobalEntityEnum.I_NONE,
				GlobalEntityEnum.I_MIP_BELOW_GS_FO,
				GlobalEntityEnum.I_MIP_ASA_APA_2,
				GlobalEntityEnum.I_MIP_ASA_ATR_2,
				GlobalEntityEnum.I_MIP_ASA_APR_2,
				GlobalEntityEnum.I_MIP_SPOILER_EXTEND
			},
			new GlobalEntityEnum[]
			{
				GlobalEntityEnum.I_MC_AIRCOND,
				GlobalEntityEnum.I_MC_ENG,
				GlobalEntityEnum.I_MC_ANTIICE,
				GlobalEntityEnum.I_FW_FO,
				GlobalEntityEnum.I_MC_HYDRAULICS,
				GlobalEntityEnum.I_MC_OVERHEAD,
				GlobalEntityEnum.I_MC_DOORS,
				GlobalEntityEnum.I_MC_FO
			}
		};
		// Starts at MinValue like lastUpdateTime, so the first key event always counts as later
		// than any earlier one.
		this.lastKeyTime = DateTime.MinValue;
		// The Stopwatch constructor does not start timing. IsRunning stays false and Elapsed stays
		// zero until Start or Restart is called.
		this.keyStopwatch = new Stopwatch();
		// These are the starting display strings for the radios and transponder. They are stored
		// as text, not as numbers, and are kept as they stand.
		this.com1Text = "118.0";
		this.com2Text = "118.0";
		this.nav1Text = "108.0";
		this.nav2Text = "108.0";
		this.adf1Text = "350";
		this.adf2Text = "350";
		this.transponderText = "0000";
		// Starts true, so the radio texts above are treated as changed from the outset.
		this.radiosDirty = true;
		this.rowValues = new Dictionary<int, int>();
		// This subscription happens before the switch, key, LED and handler tables are filled. If
		// a handler is later changed so that it reads those tables, it must cope with them being
		// partly built whenever the event can fire during construction.
		CockpitSettings.Instance.SettingsChanged += this.OnSettingsChanged;
		// Each entry lists every input label that belongs to one switch entity, and the
		// registration loop further down passes each label to RegisterSwitch. The listed order
		// does not follow the numeric suffixes, as with MIPINT1_0, MIPINT1_2, MIPINT1_1. Keep each
		// array exactly as written when editing.
		this.SwitchLabels[GlobalEntityEnum.S_ASA_TEST_1] = new string[]
		{
			"MIPINT1_0",
			"MIPINT1_2",
			"MIPINT1_1"
		};
		this.SwitchLabels[GlobalEntityEnum.S_ASA_TEST_2] = new string[]
		{
			"MIPINT2_0",
			"MIPINT2_2",
			"MIPINT2_1"
		};
		this.SwitchLabels[GlobalEntityEnum.S_MIP_GEAR] = new string[]
		{
			"MIPINT5_0",
			"MIPINT5_1",
			"MIPINT5_2"
		};
		this.SwitchLabels[GlobalEntityEnum.S_MIP_LIGHTTEST] = new string[]
		{
			"MIPINT3_0",
			"MIPINT3_2",
			"MIPINT3_1"
		};
		// Captain and first-officer main display selectors each carry five labels. Both list
		// suffix 1 first and suffix 0 second.
		this.SwitchLabels[GlobalEntityEnum.S_MIP_MAIN_DU_CAPT] = new string[]
		{
			"MIPCOM3_1",
			"MIPCOM3_0",
			"MIPCOM3_2",
			"MIPCOM3_3",
			"MIPCOM3_4"
		};
		this.SwitchLabels[GlobalEntityEnum.S_MIP_LOWER_DU_CAPT] = new string[]
		{
			"MIPCOM4_1",
			"MIPCOM4_2",
			"MIPCOM4_0"
		};
		this.SwitchLabels[GlobalEntityEnum.S_MIP_MAIN_DU_FO] = new string[]
		{
			"MIPCOM1_1",
			"MIPCOM1_0",
			"MIPCOM1_2",
			"MIPCOM1_3",
			"MIPCOM1_4"
		};
		this.SwitchLabels[GlobalEntityEnum.S_MIP_LOWER_DU_FO] = new string[]
		{
			"MIPCOM2_1",
			"MIPCOM2_2",
			"MIPCOM2_0"
		};
		this.SwitchLabels[GlobalEntityEnum.S_ASP_SIGNAL_FILTER] = new string[]
		{
			"ASPCOM1_1",
			"ASPCOM1_0",
			"ASPCOM1_2"
		};
		this.SwitchLabels[GlobalEntityEnum.S_ASP_SIGNAL_FILTER] = new string[]
		{
			"ASP1COM1_1",
			"ASP1COM1_0",
			"ASP1COM1_2"
		};
		this.SwitchLabels[GlobalEntityEnum.S_ASP2_SIGNAL_FILTER] = new string[]
		{
			"ASP2COM1_1",
			"ASP2COM1_0",
			"ASP2COM1_2"
		};
		this.SwitchLabels[GlobalEntityEnum.S_ASP3_SIGNAL_FILTER] = new string[]
		{
			"ASP3COM1_1",
			"ASP3COM1_0",
			"ASP3COM1_2"
		};
		// S_ASP_MASK and S_ASP_BOOM use the same two labels in opposite order. As a result,
		// RegisterSwitch receives ASP1INT4_0 and ASP1INT4_1 once for each of the two entities. The
		// same holds for the ASP2 and ASP3 pairs.
		this.SwitchLabels[GlobalEntityEnum.S_ASP_MASK] = new string[]
		{
			"ASP1INT4_0",
			"ASP1INT4_1"
		};
		this.SwitchLabels[GlobalEntityEnum.S_ASP2_MASK] = new string[]
		{
			"ASP2INT4_0",
			"ASP2INT4_1"
		};
		this.SwitchLabels[GlobalEntityEnum.S_ASP3_MASK] = new string[]
		{
			"ASP3INT4_0",
			"ASP3INT4_1"
		};
		this.SwitchLabels[GlobalEntityEnum.S_ASP_BOOM] = new string[]
		{
			"ASP1INT4_1",
			"ASP1INT4_0"
		};
		this.SwitchLabels[GlobalEntityEnum.S_ASP2_BOOM] = new string[]
		{
			"ASP2INT4_1",
			"ASP2INT4_0"
		};
		this.SwitchLabels[GlobalEntityEnum.S_ASP3_BOOM] = new string[]
		{
			"ASP3INT4_1",
			"ASP3INT4_0"
		};
		// The ALT and NORM entries of each audio panel likewise share one label pair in reversed
		// order, so each label is registered against two entities.
		this.SwitchLabels[GlobalEntityEnum.S_ASP_ALT] = new string[]
		{
			"ASP1INT1_1",
			"ASP1INT1_0"
		};
		this.SwitchLabels[GlobalEntityEnum.S_ASP2_ALT] = new string[]
		{
			"ASP2INT1_1",
			"ASP2INT1_0"
		};
		this.SwitchLabels[GlobalEntityEnum.S_ASP3_ALT] = new string[]
		{
			"ASP3INT1_1",
			"ASP3INT1_0"
		};
		this.SwitchLabels[GlobalEntityEnum.S_ASP_NORM] = new string[]
		{
			"ASP1INT1_0",
			"ASP1INT1_1"
		};
		this.SwitchLabels[GlobalEntityEnum.S_ASP2_NORM] = new string[]
		{
			"ASP2INT1_0",
			"ASP2INT1_1"
		};
		this.SwitchLabels[GlobalEntityEnum.S_ASP3_NORM] = new string[]
		{
			"ASP3INT1_0",
			"ASP3INT1_1"
		};
		// IC and RT share their first label, for example ASP1INT3_0, while their second labels
		// differ, ending in _1 and _2.
		this.SwitchLabels[GlobalEntityEnum.S_ASP_IC] = new string[]
		{
			"ASP1INT3_0",
			"ASP1INT3_1"
		};
		this.SwitchLabels[GlobalEntityEnum.S_ASP2_IC] = new string[]
		{
			"ASP2INT3_0",
			"ASP2INT3_1"
		};
		this.SwitchLabels[GlobalEntityEnum.S_ASP3_IC] = new string[]
		{
			"ASP3INT3_0",
			"ASP3INT3_1"
		};
		this.SwitchLabels[GlobalEntityEnum.S_ASP_RT] = new string[]
		{
			"ASP1INT3_0",
			"ASP1INT3_2"
		};
		this.SwitchLabels[GlobalEntityEnum.S_ASP2_RT] = new string[]
		{
			"ASP2INT3_0",
			"ASP2INT3_2"
		};
		this.SwitchLabels[GlobalEntityEnum.S_ASP3_RT] = new string[]
		{
			"ASP3INT3_0",
			"ASP3INT3_2"
		};
		// The autobrake selector carries six labels and the speed-reference selector seven. These
		// are the longest label lists in the table.
		this.SwitchLabels[GlobalEntityEnum.S_MIP_AUTOBRAKE] = new string[]
		{
			"MIPCOM5_1",
			"MIPCOM5_0",
			"MIPCOM5_2",
			"MIPCOM5_3",
			"MIPCOM5_4",
			"MIPCOM5_5"
		};
		this.SwitchLabels[GlobalEntityEnum.S_MIP_SPDREF] = new string[]
		{
			"MIPCOM6_0",
			"MIPCOM6_1",
			"MIPCOM6_2",
			"MIPCOM6_3",
			"MIPCOM6_4",
			"MIPCOM6_5",
			"MIPCOM6_6"
		};
		this.SwitchLabels[GlobalEntityEnum.S_MIP_N1_SET] = new string[]
		{
			"MIPCOM7_2",
			"MIPCOM7_1",
			"MIPCOM7_0",
			"MIPCOM7_3"
		};
		this.SwitchLabels[GlobalEntityEnum.S_GPWS_FLAP_INHIBIT] = new string[]
		{
			"MIPINT12_1",
			"MIPINT12_0"
		};
		this.SwitchLabels[GlobalEntityEnum.S_GPWS_GEAR_INHIBIT] = new string[]
		{
			"MIPINT11_1",
			"MIPINT11_0"
		};
		this.SwitchLabels[GlobalEntityEnum.S_GPWS_TERRAIN_INHIBIT] = new string[]
		{
			"MIPINT10_1",
			"MIPINT10_0"
		};
		this.SwitchLabels[GlobalEntityEnum.S_MIP_FUELFLOW] = new string[]
		{
			"MIPINT6_0",
			"MIPINT6_1",
			"MIPINT6_2"
		};
		this.SwitchLabels[GlobalEntityEnum.S_XPDR_MODE] = new string[]
		{
			"Z00028",
			"Z00029",
			"Z00030",
			"Z00031",
			"Z00032",
			"Z00037"
		};
		this.SwitchLabels[GlobalEntityEnum.S_FIRE_OVHT_DET1] = new string[]
		{
			"FIREINT4_0",
			"FIREINT4_2",
			"FIREINT4_1"
		};
		this.SwitchLabels[GlobalEntityEnum.S_FIRE_OVHT_DET2] = new string[]
		{
			"FIREINT3_0",
			"FIREINT3_2",
			"FIREINT3_1"
		};
		this.SwitchLabels[GlobalEntityEnum.S_FIRE_EXT_TEST] = new string[]
		{
			"FIREINT1_0",
			"FIREINT1_2",
			"FIREINT1_1"
		};
		this.SwitchLabels[GlobalEntityEnum.S_FIRE_FAULT_TEST] = new string[]
		{
			"FIREINT2_0",
			"FIREINT2_2",
			"FIREINT2_1"
		};
		// The handle entries and the pull entries share the suffix-0 label of the same input, for
		// example FIREINT6_0, so that label is registered for both S_FIRE_HANDLE1 and
		// S_FIRE_PULL1.
		this.SwitchLabels[GlobalEntityEnum.S_FIRE_HANDLE1] = new string[]
		{
			"FIREINT6_0",
			"FIREINT6_1",
			"FIREINT6_2"
		};
		this.SwitchLabels[GlobalEntityEnum.S_FIRE_HANDLE2] = new string[]
		{
			"FIREINT7_0",
			"FIREINT7_1",
			"FIREINT7_2"
		};
		this.SwitchLabels[GlobalEntityEnum.S_FIRE_HANDLE_APU] = new string[]
		{
			"FIREINT5_0",
			"FIREINT5_1",
			"FIREINT5_2"
		};
		this.SwitchLabels[GlobalEntityEnum.S_FIRE_PULL1] = new string[]
		{
			"FIREINT6_0",
			"FIREINT6_3"
		};
		this.SwitchLabels[GlobalEntityEnum.S_FIRE_PULL2] = new string[]
		{
			"FIREINT7_0",
			"FIREINT7_3"
		};
		this.SwitchLabels[GlobalEntityEnum.S_FIRE_PULL_APU] = new string[]
		{
			"FIREINT5_0",
			"FIREINT5_3"
		};
		this.SwitchLabels[GlobalEntityEnum.S_FIRE_CARGO_DET_AFT] = new string[]
		{
			"CARGOCOM1_1",
			"CARGOCOM1_0",
			"CARGOCOM1_2"
		};
		this.SwitchLabels[GlobalEntityEnum.S_FIRE_CARGO_DET_FWD] = new string[]
		{
			"CARGOCOM2_1",
			"CARGOCOM2_0",
			"CARGOCOM2_2"
		};
		this.SwitchLabels[GlobalEntityEnum.S_PEDESTAL_STAB_TRIM_OVERRIDE] = new string[]
		{
			"BRTINT1_1",
			"BRTINT1_0"
		};
		this.SwitchLabels[GlobalEntityEnum.S_FLIGHT_DEK_DOOR] = new string[]
		{
			"BRTCOM0_1",
			"BRTCOM0_0",
			"BRTCOM0_2"
		};
		this.SwitchLabels[GlobalEntityEnum.S_RADIO_NAV1_TEST] = new string[]
		{
			"Z00021",
			"Z00020"
		};
		this.SwitchLabels[GlobalEntityEnum.S_RADIO_NAV2_TEST] = new string[]
		{
			"Z00023",
			"Z00022"
		};
		this.SwitchLabels[GlobalEntityEnum.S_RADIO_COM1_TEST] = new string[]
		{
			"Z00025",
			"Z00024"
		};
		this.SwitchLabels[GlobalEntityEnum.S_RADIO_COM2_TEST] = new string[]
		{
			"Z00027",
			"Z00026"
		};
		// ShortKeyMap entries are set here between the switch tables. They are not part of
		// SwitchLabels, so the registration loop below never touches them.
		this.ShortKeyMap["V14"] = GlobalEntityEnum.E_MIP_N1_SET;
		this.ShortKeyMap["V15"] = GlobalEntityEnum.E_MIP_SPD_REF;
		// This entry is added before the loop that follows, so its five labels are still
		// registered. Any SwitchLabels entry added after that loop would not be registered by it.
		this.SwitchLabels[GlobalEntityEnum.S_WR_MODE] = new string[]
		{
			"RADARCOM1_1",
			"RADARCOM1_0",
			"RADARCOM1_2",
			"RADARCOM1_3",
			"RADARCOM1_4"
		};
		// Iterates every switch entity and registers each of its labels. RegisterSwitch must not
		// add keys to SwitchLabels during this loop, because adding to a Dictionary while its Keys
		// collection is being enumerated throws InvalidOperationException.
		foreach (GlobalEntityEnum globalEntityEnum in this.SwitchLabels.Keys)
		{
			foreach (string label in this.SwitchLabels[globalEntityEnum])
			{
				this.RegisterSwitch(label, globalEntityEnum);
			}
		}
		// These single-label buttons are registered directly and never stored in SwitchLabels.
		// Code that scans SwitchLabels to find switches will not see them.
		this.RegisterSwitch("MIPKEY04", GlobalEntityEnum.S_FIRE_CUTOUT_FO);
		this.RegisterSwitch("MIPKEY05", GlobalEntityEnum.S_MC_ACK_FO);
		this.RegisterSwitch("MIPKEY06", GlobalEntityEnum.S_RECALL_FO);
		this.RegisterSwitch("MIPKEY07", GlobalEntityEnum.S_MIP_CLOCK_FO);
		this.RegisterSwitch("MIPKEY08", GlobalEntityEnum.S_ASA_AP1);
		this.RegisterSwitch("MIPKEY09", GlobalEntityEnum.S_ASA_AT1);
		this.RegisterSwitch("MIPKEY10", GlobalEntityEnum.S_ASA_FMC1);
		this.RegisterSwitch("MIPKEY11", GlobalEntityEnum.S_FIRE_CUTOUT_CP);
		this.RegisterSwitch("MIPKEY12", GlobalEntityEnum.S_MC_ACK_CP);
		this.RegisterSwitch("MIPKEY13", GlobalEntityEnum.S_RECALL_CP);
		this.RegisterSwitch("MIPKEY14", GlobalEntityEnum.S_MIP_CLOCK_CAPT);
		this.RegisterSwitch("MIPKEY15", GlobalEntityEnum.S_MFD_ENG);
		this.RegisterSwitch("MIPKEY16", GlobalEntityEnum.S_MFD_SYS);
		this.RegisterSwitch("MIPKEY20", GlobalEntityEnum.S_GPWS_SYS_TEST);
		this.RegisterSwitch("Z00038", GlobalEntityEnum.S_XPDR_IDENT);
		this.RegisterSwitch("FIREKEY0", GlobalEntityEnum.S_FIRE_BELL_CUTOUT);
		this.RegisterSwitch("CARGOKEY1", GlobalEntityEnum.S_FIRE_CARGO_ARM_FWD);
		this.RegisterSwitch("CARGOKEY2", GlobalEntityEnum.S_FIRE_CARGO_DISCH);
		this.RegisterSwitch("CARGOKEY3", GlobalEntityEnum.S_FIRE_CARGO_ARM_AFT);
		this.RegisterSwitch("CARGOKEY4", GlobalEntityEnum.S_FIRE_CARGO_TEST);
		// ASPKEY1 to ASPKEY9 and ASP1KEY01 to ASP1KEY08 overlap on some entities. For example,
		// S_ASP_VHF_1_SEND is registered under both ASPKEY1 and ASP1KEY01, so either label reaches
		// the same entity.
		this.RegisterSwitch("ASPKEY1", GlobalEntityEnum.S_ASP_VHF_1_SEND);
		this.RegisterSwitch("ASPKEY2", GlobalEntityEnum.S_ASP_VHF_2_SEND);
		this.RegisterSwitch("ASPKEY3", GlobalEntityEnum.S_ASP_VHF_1_REC);
		this.RegisterSwitch("ASPKEY4", GlobalEntityEnum.S_ASP_VHF_2_REC);
		this.RegisterSwitch("ASPKEY5", GlobalEntityEnum.S_ASP_NAV_1_REC);
		this.RegisterSwitch("ASPKEY6", GlobalEntityEnum.S_ASP_NAV_2_REC);
		this.RegisterSwitch("ASPKEY7", GlobalEntityEnum.S_ASP_ADF_1_REC);
		this.RegisterSwitch("ASPKEY8", GlobalEntityEnum.S_ASP_ADF_2_REC);
		this.RegisterSwitch("ASPKEY9", GlobalEntityEnum.S_ASP_MARKER_REC);
		this.RegisterSwitch("ASP1KEY01", GlobalEntityEnum.S_ASP_VHF_1_SEND);
		this.RegisterSwitch("ASP1KEY02", GlobalEntityEnum.S_ASP_VHF_2_SEND);
		this.RegisterSwitch("ASP1KEY03", GlobalEntityEnum.S_ASP_VHF_3_SEND);
		this.RegisterSwitch("ASP1KEY04", GlobalEntityEnum.S_ASP_HF_1_SEND);
		this.RegisterSwitch("ASP1KEY05", GlobalEntityEnum.S_ASP_HF_2_SEND);
		this.RegisterSwitch("ASP1KEY06", GlobalEntityEnum.S_ASP_FLT_SEND);
		this.RegisterSwitch("ASP1KEY07", GlobalEntityEnum.S_ASP_SVC_SEND);
		this.RegisterSwitch("ASP1KEY08", GlobalEntityEnum.S_ASP_PA_SEND);
		this.RegisterSwitch("ASP2KEY01", GlobalEntityEnum.S_ASP2_VHF_1_SEND);
		this.RegisterSwitch("ASP2KEY02", GlobalEntityEnum.S_ASP2_VHF_2_SEND);
		this.RegisterSwitch("ASP2KEY03", GlobalEntityEnum.S_ASP2_VHF_3_SEND);
		this.RegisterSwitch("ASP2KEY04", GlobalEntityEnum.S_ASP2_HF_1_SEND);
		this.RegisterSwitch("ASP2KEY05", GlobalEntityEnum.S_ASP2_HF_2_SEND);
		this.RegisterSwitch("ASP2KEY06", GlobalEntityEnum.S_ASP2_FLT_SEND);
		this.RegisterSwitch("ASP2KEY07", GlobalEntityEnum.S_ASP2_SVC_SEND);
		this.RegisterSwitch("ASP2KEY08", GlobalEntityEnum.S_ASP2_PA_SEND);
		this.RegisterSwitch("ASP3KEY01", GlobalEntityEnum.S_ASP3_VHF_1_SEND);
		this.RegisterSwitch("ASP3KEY02", GlobalEntityEnum.S_ASP3_VHF_2_SEND);
		this.RegisterSwitch("ASP3KEY03", GlobalEntityEnum.S_ASP3_VHF_3_SEND);
		this.RegisterSwitch("ASP3KEY04", GlobalEntityEnum.S_ASP3_HF_1_SEND);
		this.RegisterSwitch("ASP3KEY05", GlobalEntityEnum.S_ASP3_HF_2_SEND);
		this.RegisterSwitch("ASP3KEY06", GlobalEntityEnum.S_ASP3_FLT_SEND);
		this.RegisterSwitch("ASP3KEY07", GlobalEntityEnum.S_ASP3_SVC_SEND);
		this.RegisterSwitch("ASP3KEY08", GlobalEntityEnum.S_ASP3_PA_SEND);
		this.RegisterSwitch("BRTKEY1", GlobalEntityEnum.S_SELCAL_VHF1);
		this.RegisterSwitch("BRTKEY2", GlobalEntityEnum.S_SELCAL_VHF2);
		this.RegisterSwitch("BRTKEY3", GlobalEntityEnum.S_SELCAL_VHF3);
		this.RegisterSwitch("BRTKEY4", GlobalEntityEnum.S_SELCAL_HF1);
		this.RegisterSwitch("BRTKEY5", GlobalEntityEnum.S_SELCAL_HF2);
		// Every CDU key code is exactly four characters long and ends in 1. Short names are padded
		// with spaces to keep that width, as in "F1 1" against "F101", or "A  1".
		this.CduKeyMap["LK11"] = GlobalEntityEnum.S_CDU1_KEY_LSK1L;
		this.CduKeyMap["LK21"] = GlobalEntityEnum.S_CDU1_KEY_LSK2L;
		this.CduKeyMap["LK31"] = GlobalEntityEnum.S_CDU1_KEY_LSK3L;
		this.CduKeyMap["LK41"] = GlobalEntityEnum.S_CDU1_KEY_LSK4L;
		this.CduKeyMap["LK51"] = GlobalEntityEnum.S_CDU1_KEY_LSK5L;
		this.CduKeyMap["LK61"] = GlobalEntityEnum.S_CDU1_KEY_LSK6L;
		this.CduKeyMap["RK11"] = GlobalEntityEnum.S_CDU1_KEY_LSK1R;
		this.CduKeyMap["RK21"] = GlobalEntityEnum.S_CDU1_KEY_LSK2R;
		this.CduKeyMap["RK31"] = GlobalEntityEnum.S_CDU1_KEY_LSK3R;
		this.CduKeyMap["RK41"] = GlobalEntityEnum.S_CDU1_KEY_LSK4R;
		this.CduKeyMap["RK51"] = GlobalEntityEnum.S_CDU1_KEY_LSK5R;
		this.CduKeyMap["RK61"] = GlobalEntityEnum.S_CDU1_KEY_LSK6R;
		this.CduKeyMap["F1 1"] = GlobalEntityEnum.S_CDU1_KEY_INIT_REF;
		this.CduKeyMap["F2 1"] = GlobalEntityEnum.S_CDU1_KEY_MENU;
		this.CduKeyMap["F3 1"] = GlobalEntityEnum.S_CDU1_KEY_N1_LIMIT;
		this.CduKeyMap["F4 1"] = GlobalEntityEnum.S_CDU1_KEY_PREV_PAGE;
		this.CduKeyMap["F5 1"] = GlobalEntityEnum.S_CDU1_KEY_RTE;
		this.CduKeyMap["F6 1"] = GlobalEntityEnum.S_CDU1_KEY_LEGS;
		this.CduKeyMap["F7 1"] = GlobalEntityEnum.S_CDU1_KEY_FIX;
		this.CduKeyMap["F8 1"] = GlobalEntityEnum.S_CDU1_KEY_NEXT_PAGE;
		this.CduKeyMap["F9 1"] = GlobalEntityEnum.S_CDU1_KEY_CLB;
		this.CduKeyMap["F101"] = GlobalEntityEnum.S_CDU1_KEY_DEP_ARR;
		this.CduKeyMap["F111"] = GlobalEntityEnum.S_CDU1_KEY_CRZ;
		this.CduKeyMap["F121"] = GlobalEntityEnum.S_CDU1_KEY_HOLD;
		this.CduKeyMap["F131"] = GlobalEntityEnum.S_CDU1_KEY_DES;
		this.CduKeyMap["F141"] = GlobalEntityEnum.S_CDU1_KEY_PROG;
		this.CduKeyMap["F151"] = GlobalEntityEnum.S_CDU1_KEY_EXEC;
		// Character codes 65 through 90 are the ASCII letters A to Z. For example, i = 65 yields
		// the key "A  1", which maps to the enum member parsed from "S_CDU1_KEY_A". Enum.Parse
		// throws ArgumentException if any of these names is missing from GlobalEntityEnum, which
		// would abort construction.
		for (int i = 65; i <= 90; i++)
		{
			this.CduKeyMap[((char)i).ToString() + "  1"] = (GlobalEntityEnum)Enum.Parse(typeof(GlobalEntityEnum), "S_CDU1_KEY_" + ((char)i).ToString());
		}
		// Codes 48 through 57 are the digits 0 to 9, built in the same way. For example, j = 48
		// yields the key "0  1", which maps to S_CDU1_KEY_0, and the same ArgumentException rule
		// applies.
		for (int j = 48; j <= 57; j++)
		{
			this.CduKeyMap[((char)j).ToString() + "  1"] = (GlobalEntityEnum)Enum.Parse(typeof(GlobalEntityEnum), "S_CDU1_KEY_" + ((char)j).ToString());
		}
		// Punctuation and editing keys are mapped one by one, because their enum names cannot be
		// built from the key character.
		this.CduKeyMap[".  1"] = GlobalEntityEnum.S_CDU1_KEY_DOT;
		this.CduKeyMap["+  1"] = GlobalEntityEnum.S_CDU1_KEY_MINUS;
		this.CduKeyMap["SPC1"] = GlobalEntityEnum.S_CDU1_KEY_SPACE;
		this.CduKeyMap["DEL1"] = GlobalEntityEnum.S_CDU1_KEY_DEL;
		this.CduKeyMap["/  1"] = GlobalEntityEnum.S_CDU1_KEY_SLASH;
		this.CduKeyMap["CLR1"] = GlobalEntityEnum.S_CDU1_KEY_CLEAR;
		// Runs only after all switch labels and CDU key codes above are in place.
		this.RegisterAdditionalKeys();
		// Only these two entities get a hold duration. Reading any other entity through the
		// indexer throws KeyNotFoundException, so lookups for other entities need ContainsKey or
		// TryGetValue.
		this.HoldDurations[GlobalEntityEnum.S_FIRE_CARGO_TEST] = 3.0;
		this.HoldDurations[GlobalEntityEnum.S_GPWS_SYS_TEST] = 11.0;
		// Each indicator entity here maps to exactly one output name. Indicators that drive
		// several outputs are kept in LedGroupNames instead.
		this.LedNames[GlobalEntityEnum.I_ASP_NAV_1_REC] = "E0ASPLED01";
		this.LedNames[GlobalEntityEnum.I_ASP_MARKER_REC] = "E0ASPLED02";
		this.LedNames[GlobalEntityEnum.I_ASP_ADF_2_REC] = "E0ASPLED03";
		this.LedNames[GlobalEntityEnum.I_ASP_ADF_1_REC] = "E0ASPLED04";
		this.LedNames[GlobalEntityEnum.I_ASP_NAV_2_REC] = "E0ASPLED05";
		this.LedNames[GlobalEntityEnum.I_ASP_VHF_1_REC] = "E0ASPLED06";
		this.LedNames[GlobalEntityEnum.I_ASP_VHF_2_REC] = "E0ASPLED09";
		// I_ASP_VHF_1_SEND and I_ASP_VHF_2_SEND each drive two outputs at once, one on the first
		// audio panel's naming and one on the shared naming. They are therefore absent from
		// LedNames.
		this.LedGroupNames[GlobalEntityEnum.I_ASP_VHF_1_SEND] = new string[]
		{
			"E0ASP1LED01",
			"E0ASPLED08"
		};
		this.LedGroupNames[GlobalEntityEnum.I_ASP_VHF_2_SEND] = new string[]
		{
			"E0ASP1LED02",
			"E0ASPLED07"
		};
		this.LedNames[GlobalEntityEnum.I_ASP_VHF_3_SEND] = "E0ASP1LED03";
		this.LedNames[GlobalEntityEnum.I_ASP_HF_1_SEND] = "E0ASP1LED04";
		this.LedNames[GlobalEntityEnum.I_ASP_HF_2_SEND] = "E0ASP1LED05";
		this.LedNames[GlobalEntityEnum.I_ASP_FLT_SEND] = "E0ASP1LED06";
		this.LedNames[GlobalEntityEnum.I_ASP_SVC_SEND] = "E0ASP1LED07";
		this.LedNames[GlobalEntityEnum.I_ASP_PA_SEND] = "E0ASP1LED08";
		this.LedNames[GlobalEntityEnum.I_ASP2_VHF_1_SEND] = "E0ASP2LED01";
		this.LedNames[GlobalEntityEnum.I_ASP2_VHF_2_SEND] = "E0ASP2LED02";
		this.LedNames[GlobalEntityEnum.I_ASP2_VHF_3_SEND] = "E0ASP2LED03";
		this.LedNames[GlobalEntityEnum.I_ASP2_HF_1_SEND] = "E0ASP2LED04";
		this.LedNames[GlobalEntityEnum.I_ASP2_HF_2_SEND] = "E0ASP2LED05";
		this.LedNames[GlobalEntityEnum.I_ASP2_FLT_SEND] = "E0ASP2LED06";
		this.LedNames[GlobalEntityEnum.I_ASP2_SVC_SEND] = "E0ASP2LED07";
		this.LedNames[GlobalEntityEnum.I_ASP2_PA_SEND] = "E0ASP2LED08";
		this.LedNames[GlobalEntityEnum.I_ASP3_VHF_1_SEND] = "E0ASP3LED01";
		this.LedNames[GlobalEntityEnum.I_ASP3_VHF_2_SEND] = "E0ASP3LED02";
		this.LedNames[GlobalEntityEnum.I_ASP3_VHF_3_SEND] = "E0ASP3LED03";
		this.LedNames[GlobalEntityEnum.I_ASP3_HF_1_SEND] = "E0ASP3LED04";
		this.LedNames[GlobalEntityEnum.I_ASP3_HF_2_SEND] = "E0ASP3LED05";
		this.LedNames[GlobalEntityEnum.I_ASP3_FLT_SEND] = "E0ASP3LED06";
		this.LedNames[GlobalEntityEnum.I_ASP3_SVC_SEND] = "E0ASP3LED07";
		this.LedNames[GlobalEntityEnum.I_ASP3_PA_SEND] = "E0ASP3LED08";
		this.LedNames[GlobalEntityEnum.I_SELCAL_VHF1] = "E0BRTLED04";
		this.LedNames[GlobalEntityEnum.I_SELCAL_VHF2] = "E0BRTLED05";
		this.LedNames[GlobalEntityEnum.I_SELCAL_VHF3] = "E0BRTLED06";
		this.LedNames[GlobalEntityEnum.I_SELCAL_HF1] = "E0BRTLED07";
		this.LedNames[GlobalEntityEnum.I_SELCAL_HF2] = "E0BRTLED08";
		this.LedNames[GlobalEntityEnum.I_MIP_GEAR_NOSE_DOWN] = "E0MIPLED20";
		this.LedNames[GlobalEntityEnum.I_MIP_GEAR_LEFT_DOWN] = "E0MIPLED18";
		this.LedNames[GlobalEntityEnum.I_MIP_GEAR_RIGHT_DOWN] = "E0MIPLED22";
		this.LedNames[GlobalEntityEnum.I_MIP_GEAR_NOSE_TRANSIT] = "E0MIPLED19";
		this.LedNames[GlobalEntityEnum.I_MIP_GEAR_LEFT_TRANSIT] = "E0MIPLED17";
		this.LedNames[GlobalEntityEnum.I_MIP_GEAR_RIGHT_TRANSIT] = "E0MIPLED21";
		this.LedNames[GlobalEntityEnum.I_MIP_SPOILER_ARMED] = "E0MIPLED35";
		this.LedNames[GlobalEntityEnum.I_MIP_STAB_OUT_OF_TRIM] = "E0MIPLED32";
		this.LedNames[GlobalEntityEnum.I_MIP_ANTI_SKID_INOP] = "E0MIPLED26";
		this.LedNames[GlobalEntityEnum.I_MIP_SPEEDBRAKE_DO_NOT_ARM] = "E0MIPLED34";
		this.LedNames[GlobalEntityEnum.I_MIP_SPOILER_EXTEND] = "E0MIPLED10";
		this.LedNames[GlobalEntityEnum.I_MIP_AUTOBRAKE_DISARM] = "E0MIPLED25";
		this.LedNames[GlobalEntityEnum.I_MIP_GPWS_INOP] = "E0MIPLED27";
		this.LedNames[GlobalEntityEnum.I_FW_FO] = "E0MIPLED01";
		this.LedNames[GlobalEntityEnum.I_MC_FO] = "E0MIPLED02";
		this.LedNames[GlobalEntityEnum.I_MC_ANTIICE] = "E0MIPLED03";
		this.LedNames[GlobalEntityEnum.I_MC_HYDRAULICS] = "E0MIPLED04";
		this.LedNames[GlobalEntityEnum.I_MC_DOORS] = "E0MIPLED05";
		this.LedNames[GlobalEntityEnum.I_MC_ENG] = "E0MIPLED06";
		this.LedNames[GlobalEntityEnum.I_MC_OVERHEAD] = "E0MIPLED07";
		this.LedNames[GlobalEntityEnum.I_MC_AIRCOND] = "E0MIPLED08";
		this.LedNames[GlobalEntityEnum.I_MIP_BELOW_GS_FO] = "E0MIPLED09";
		this.LedNames[GlobalEntityEnum.I_MIP_LE_FLAP_EXT] = "E0MIPLED23";
		this.LedNames[GlobalEntityEnum.I_MIP_LE_FLAP_TRANSIT] = "E0MIPLED24";
		this.LedNames[GlobalEntityEnum.I_MIP_ASA_APA_1] = "E0MIPLED36";
		this.LedNames[GlobalEntityEnum.I_MIP_ASA_APR_1] = "E0MIPLED37";
		this.LedNames[GlobalEntityEnum.I_MIP_ASA_ATA_1] = "E0MIPLED38";
		this.LedNames[GlobalEntityEnum.I_MIP_ASA_ATR_1] = "E0MIPLED39";
		this.LedNames[GlobalEntityEnum.I_MIP_ASA_FMC_1] = "E0MIPLED40";
		this.LedNames[GlobalEntityEnum.I_MIP_ASA_APA_2] = "E0MIPLED12";
		this.LedNames[GlobalEntityEnum.I_MIP_ASA_APR_2] = "E0MIPLED13";
		this.LedNames[GlobalEntityEnum.I_MIP_ASA_ATA_2] = "E0MIPLED14";
		this.LedNames[GlobalEntityEnum.I_MIP_ASA_ATR_2] = "E0MIPLED15";
		this.LedNames[GlobalEntityEnum.I_MIP_ASA_FMC_2] = "E0MIPLED16";
		this.LedNames[GlobalEntityEnum.I_MIP_BELOW_GS_CP] = "E0MIPLED33";
		this.LedNames[GlobalEntityEnum.I_FW_CP] = "E0MIPLED41";
		this.LedNames[GlobalEntityEnum.I_MC_CP] = "E0MIPLED42";
		this.LedNames[GlobalEntityEnum.I_MC_FLT_CONT] = "E0MIPLED43";
		this.LedNames[GlobalEntityEnum.I_MC_IRS] = "E0MIPLED44";
		this.LedNames[GlobalEntityEnum.I_MC_FUEL] = "E0MIPLED45";
		this.LedNames[GlobalEntityEnum.I_MC_ELEC] = "E0MIPLED46";
		this.LedNames[GlobalEntityEnum.I_MC_APU] = "E0MIPLED47";
		this.LedNames[GlobalEntityEnum.I_MC_OVHT] = "E0MIPLED48";
		// Fire-panel and cargo-panel indicators each use their own name prefixes. Like the other
		// LedNames entries, each maps to exactly one output.
		this.LedNames[GlobalEntityEnum.I_FIRE_1] = "E0FIRELED12";
		this.LedNames[GlobalEntityEnum.I_FIRE_APU] = "E0FIRELED13";
		this.LedNames[GlobalEntityEnum.I_FIRE_2] = "E0FIRELED14";
		this.LedNames[GlobalEntityEnum.I_FIRE_TEST_L] = "E0FIRELED10";
		this.LedNames[GlobalEntityEnum.I_FIRE_TEST_R] = "E0FIRELED11";
		this.LedNames[GlobalEntityEnum.I_FIRE_TEST_APU] = "E0FIRELED09";
		this.LedNames[GlobalEntityEnum.I_FIRE_APU_BOTTLE_DISCHARGE] = "E0FIRELED08";
		this.LedNames[GlobalEntityEnum.I_FIRE_L_BOTTLE_DISCHARGE] = "E0FIRELED02";
		this.LedNames[GlobalEntityEnum.I_FIRE_R_BOTTLE_DISCHARGE] = "E0FIRELED01";
		this.LedNames[GlobalEntityEnum.I_FIRE_ENG_1_OVT] = "E0FIRELED05";
		this.LedNames[GlobalEntityEnum.I_FIRE_ENG_2_OVT] = "E0FIRELED03";
		this.LedNames[GlobalEntityEnum.I_FIRE_WHEEL_WELL_OVT] = "E0FIRELED04";
		this.LedNames[GlobalEntityEnum.I_FIRE_FAULT] = "E0FIRELED06";
		this.LedNames[GlobalEntityEnum.I_FIRE_APU_DET_INOPT] = "E0FIRELED07";
		this.LedNames[GlobalEntityEnum.I_FIRE_CARGO_DETECTOR_FAULT] = "E0CARGOLED01";
		this.LedNames[GlobalEntityEnum.I_FIRE_CARGO_AFT] = "E0CARGOLED02";
		this.LedNames[GlobalEntityEnum.I_FIRE_CARGO_FWD] = "E0CARGOLED03";
		this.LedNames[GlobalEntityEnum.I_FIRE_CARGO_ARMED_AFT] = "E0CARGOLED04";
		this.LedNames[GlobalEntityEnum.I_FIRE_CARGO_ARMED_FWD] = "E0CARGOLED05";
		this.LedNames[GlobalEntityEnum.I_FIRE_CARGO_AFT_EXT] = "E0CARGOLED06";
		this.LedNames[GlobalEntityEnum.I_FIRE_CARGO_FWD_EXT] = "E0CARGOLED07";
		this.LedNames[GlobalEntityEnum.I_FIRE_CARGO_DISCH] = "E0CARGOLED08";
		this.LedNames[GlobalEntityEnum.I_DOOR_LOCK_FAIL] = "E0BRTLED03";
		this.LedNames[GlobalEntityEnum.I_DOOR_AUTO_UNLOCK] = "E0BRTLED02";
		// Both CDUs' annunciators are listed here, even though the CduKeyMap entries above cover
		// only the first CDU's keys.
		this.LedNames[GlobalEntityEnum.I_CDU1_EXEC] = "E0EXEC1";
		this.LedNames[GlobalEntityEnum.I_CDU1_FAIL] = "E0FAIL1";
		this.LedNames[GlobalEntityEnum.I_CDU1_MSG] = "E0MSG1";
		this.LedNames[GlobalEntityEnum.I_CDU1_OFFSET] = "E0OFST1";
		this.LedNames[GlobalEntityEnum.I_CDU2_EXEC] = "E0EXEC2";
		this.LedNames[GlobalEntityEnum.I_CDU2_FAIL] = "E0FAIL2";
		this.LedNames[GlobalEntityEnum.I_CDU2_MSG] = "E0MSG2";
		this.LedNames[GlobalEntityEnum.I_CDU2_OFFSET] = "E0OFST2";
		// Every brightness handler receives the same value, 1024. MIPAN0 and MIPAN2 each drive
		// three entities from one input, while the MIP2AN inputs each drive a single entity.
		this.BrightnessBindings["MIPAN0"] = this.CreateBrightnessHandler(1024, new GlobalEntityEnum[]
		{
			GlobalEntityEnum.A_MIP_BRIGHTNESS_DU_L,
			GlobalEntityEnum.A_MIP_BRIGHTNESS_RI,
			GlobalEntityEnum.A_MIP_BRIGHTNESS_RO
		});
		this.BrightnessBindings["MIPAN2"] = this.CreateBrightnessHandler(1024, new GlobalEntityEnum[]
		{
			GlobalEntityEnum.A_MIP_BRIGHTNESS_DU_U,
			GlobalEntityEnum.A_MIP_BRIGHTNESS_LI,
			GlobalEntityEnum.A_MIP_BRIGHTNESS_LO
		});
		// A_MIP_BRIGHTNESS_DU_U is also driven by MIPAN2, so two different inputs can set the same
		// entity. The same holds for several other MIP2AN entries.
		this.BrightnessBindings["MIP2AN02"] = this.CreateBrightnessHandler(1024, new GlobalEntityEnum[]
		{
			GlobalEntityEnum.A_MIP_BRIGHTNESS_DU_U
		});
		this.BrightnessBindings["MIP2AN05"] = this.CreateBrightnessHandler(1024, new GlobalEntityEnum[]
		{
			GlobalEntityEnum.A_MIP_BRIGHTNESS_LO
		});
		this.BrightnessBindings["MIP2AN06"] = this.CreateBrightnessHandler(1024, new GlobalEntityEnum[]
		{
			GlobalEntityEnum.A_MIP_BRIGHTNESS_LI_INNER
		});
		this.BrightnessBindings["MIP2AN07"] = this.CreateBrightnessHandler(1024, new GlobalEntityEnum[]
		{
			GlobalEntityEnum.A_MIP_BRIGHTNESS_LI
		});
		this.BrightnessBindings["MIP2AN09"] = this.CreateBrightnessHandler(1024, new GlobalEntityEnum[]
		{
			GlobalEntityEnum.A_MIP_BRIGHTNESS_DU_L
		});
		this.BrightnessBindings["MIP2AN12"] = this.CreateBrightnessHandler(1024, new GlobalEntityEnum[]
		{
			GlobalEntityEnum.A_MIP_BRIGHTNESS_RO
		});
		this.BrightnessBindings["MIP2AN13"] = this.CreateBrightnessHandler(1024, new GlobalEntityEnum[]
		{
			GlobalEntityEnum.A_MIP_BRIGHTNESS_RI_INNER
		});
		this.BrightnessBindings["MIP2AN14"] = this.CreateBrightnessHandler(1024, new GlobalEntityEnum[]
		{
			GlobalEntityEnum.A_MIP_BRIGHTNESS_RI
		});
		// HasTiller is read once, while the constructor runs. If it becomes true later, MIP2AN10
		// is not bound by this code.
		if (VelsaTixMcpBoard.HasTiller)
		{
			this.BrightnessBindings["MIP2AN10"] = this.CreateBrightnessHandler(1024, new GlobalEntityEnum[]
			{
				GlobalEntityEnum.A_FC_TILLER_CAPT
			});
		}
		this.BrightnessBindings["CDU1AN"] = this.CreateBrightnessHandler(1024, new GlobalEntityEnum[]
		{
			GlobalEntityEnum.A_CDU1_BRIGHTNESS
		});
		this.BrightnessBindings["CDU2AN"] = this.CreateBrightnessHandler(1024, new GlobalEntityEnum[]
		{
			GlobalEntityEnum.A_CDU2_BRIGHTNESS
		});
		// Despite the dictionary's name, these entries are volume handlers. Each pairs a volume
		// entity with the matching receive-latch switch entity, fourteen channels for each of the
		// three audio panels, so forty-two entries in all.
		this.BrightnessBindings["ASP1AN01"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP_VHF_1_VOLUME, GlobalEntityEnum.S_ASP_VHF_1_REC_LATCH);
		this.BrightnessBindings["ASP1AN02"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP_VHF_2_VOLUME, GlobalEntityEnum.S_ASP_VHF_2_REC_LATCH);
		this.BrightnessBindings["ASP1AN03"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP_VHF_3_VOLUME, GlobalEntityEnum.S_ASP_VHF_3_REC_LATCH);
		this.BrightnessBindings["ASP1AN04"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP_HF_1_VOLUME, GlobalEntityEnum.S_ASP_HF_1_REC_LATCH);
		this.BrightnessBindings["ASP1AN05"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP_HF_2_VOLUME, GlobalEntityEnum.S_ASP_HF_2_REC_LATCH);
		this.BrightnessBindings["ASP1AN06"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP_FLT_VOLUME, GlobalEntityEnum.S_ASP_FLT_REC_LATCH);
		this.BrightnessBindings["ASP1AN07"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP_SVC_VOLUME, GlobalEntityEnum.S_ASP_SVC_REC_LATCH);
		this.BrightnessBindings["ASP1AN08"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP_PA_VOLUME, GlobalEntityEnum.S_ASP_PA_REC_LATCH);
		this.BrightnessBindings["ASP1AN09"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP_NAV_1_VOLUME, GlobalEntityEnum.S_ASP_NAV_1_REC_LATCH);
		this.BrightnessBindings["ASP1AN10"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP_NAV_2_VOLUME, GlobalEntityEnum.S_ASP_NAV_2_REC_LATCH);
		this.BrightnessBindings["ASP1AN11"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP_ADF_1_VOLUME, GlobalEntityEnum.S_ASP_ADF_1_REC_LATCH);
		this.BrightnessBindings["ASP1AN12"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP_ADF_2_VOLUME, GlobalEntityEnum.S_ASP_ADF_2_REC_LATCH);
		this.BrightnessBindings["ASP1AN13"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP_MARKER_VOLUME, GlobalEntityEnum.S_ASP_MARKER_REC_LATCH);
		this.BrightnessBindings["ASP1AN14"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP_SPKR_VOLUME, GlobalEntityEnum.S_ASP_SPKR_REC_LATCH);
		this.BrightnessBindings["ASP2AN01"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP2_VHF_1_VOLUME, GlobalEntityEnum.S_ASP2_VHF_1_REC_LATCH);
		this.BrightnessBindings["ASP2AN02"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP2_VHF_2_VOLUME, GlobalEntityEnum.S_ASP2_VHF_2_REC_LATCH);
		this.BrightnessBindings["ASP2AN03"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP2_VHF_3_VOLUME, GlobalEntityEnum.S_ASP2_VHF_3_REC_LATCH);
		this.BrightnessBindings["ASP2AN04"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP2_HF_1_VOLUME, GlobalEntityEnum.S_ASP2_HF_1_REC_LATCH);
		this.BrightnessBindings["ASP2AN05"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP2_HF_2_VOLUME, GlobalEntityEnum.S_ASP2_HF_2_REC_LATCH);
		this.BrightnessBindings["ASP2AN06"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP2_FLT_VOLUME, GlobalEntityEnum.S_ASP2_FLT_REC_LATCH);
		this.BrightnessBindings["ASP2AN07"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP2_SVC_VOLUME, GlobalEntityEnum.S_ASP2_SVC_REC_LATCH);
		this.BrightnessBindings["ASP2AN08"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP2_PA_VOLUME, GlobalEntityEnum.S_ASP2_PA_REC_LATCH);
		this.BrightnessBindings["ASP2AN09"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP2_NAV_1_VOLUME, GlobalEntityEnum.S_ASP2_NAV_1_REC_LATCH);
		this.BrightnessBindings["ASP2AN10"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP2_NAV_2_VOLUME, GlobalEntityEnum.S_ASP2_NAV_2_REC_LATCH);
		this.BrightnessBindings["ASP2AN11"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP2_ADF_1_VOLUME, GlobalEntityEnum.S_ASP2_ADF_1_REC_LATCH);
		this.BrightnessBindings["ASP2AN12"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP2_ADF_2_VOLUME, GlobalEntityEnum.S_ASP2_ADF_2_REC_LATCH);
		this.BrightnessBindings["ASP2AN13"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP2_MARKER_VOLUME, GlobalEntityEnum.S_ASP2_MARKER_REC_LATCH);
		this.BrightnessBindings["ASP2AN14"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP2_SPKR_VOLUME, GlobalEntityEnum.S_ASP2_SPKR_REC_LATCH);
		this.BrightnessBindings["ASP3AN01"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP3_VHF_1_VOLUME, GlobalEntityEnum.S_ASP3_VHF_1_REC_LATCH);
		this.BrightnessBindings["ASP3AN02"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP3_VHF_2_VOLUME, GlobalEntityEnum.S_ASP3_VHF_2_REC_LATCH);
		this.BrightnessBindings["ASP3AN03"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP3_VHF_3_VOLUME, GlobalEntityEnum.S_ASP3_VHF_3_REC_LATCH);
		this.BrightnessBindings["ASP3AN04"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP3_HF_1_VOLUME, GlobalEntityEnum.S_ASP3_HF_1_REC_LATCH);
		this.BrightnessBindings["ASP3AN05"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP3_HF_2_VOLUME, GlobalEntityEnum.S_ASP3_HF_2_REC_LATCH);
		this.BrightnessBindings["ASP3AN06"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP3_FLT_VOLUME, GlobalEntityEnum.S_ASP3_FLT_REC_LATCH);
		this.BrightnessBindings["ASP3AN07"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP3_SVC_VOLUME, GlobalEntityEnum.S_ASP3_SVC_REC_LATCH);
		this.BrightnessBindings["ASP3AN08"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP3_PA_VOLUME, GlobalEntityEnum.S_ASP3_PA_REC_LATCH);
		this.BrightnessBindings["ASP3AN09"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP3_NAV_1_VOLUME, GlobalEntityEnum.S_ASP3_NAV_1_REC_LATCH);
		this.BrightnessBindings["ASP3AN10"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP3_NAV_2_VOLUME, GlobalEntityEnum.S_ASP3_NAV_2_REC_LATCH);
		this.BrightnessBindings["ASP3AN11"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP3_ADF_1_VOLUME, GlobalEntityEnum.S_ASP3_ADF_1_REC_LATCH);
		this.BrightnessBindings["ASP3AN12"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP3_ADF_2_VOLUME, GlobalEntityEnum.S_ASP3_ADF_2_REC_LATCH);
		this.BrightnessBindings["ASP3AN13"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP3_MARKER_VOLUME, GlobalEntityEnum.S_ASP3_MARKER_REC_LATCH);
		this.BrightnessBindings["ASP3AN14"] = this.CreateVolumeHandler(GlobalEntityEnum.A_ASP3_SPKR_VOLUME, GlobalEntityEnum.S_ASP3_SPKR_REC_LATCH);
		// SelectMany keeps row order and every repeat, so the order of AllEntities follows
		// EntityRows row by row. This runs after EntityRows is built and before the FMS
		// subscription.
		this.AllEntities = this.EntityRows.SelectMany((GlobalEntityEnum[] _) => _).ToList<GlobalEntityEnum>();
		// Subscribed last, after every table is filled, so a handler that runs after construction
		// sees complete tables.
		Aircraft.Instance.NavDisplay.Fms.StateChanged += this.OnFmsStateChanged;
	}

	/// <summary>
	/// Returns a new empty array on each call, so callers that enumerate it see no names.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public IEnumerable<string> GetNames()
	{
		return new string[0];
	}

	/// <summary>
	/// Reports active unconditionally, without consulting isPowered, isStandby or any other field.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsActive()
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetPowered(bool powered)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetIndicatorColors(Dictionary<IndicatorColor, int[]> colors)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetHardwareOutput(HardwareAddress address, bool state, bool force)
	{
	}

	/// <summary>
	/// Private helper that passes true to the base class's OnStop.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void StopAll()
	{
		this.OnStop(true);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Shutdown()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ApplyFlags(GlobalEntityId id, bool first, bool second)
	{
	}

	/// <summary>
	/// Returns a fixed string that depends on no instance state.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public string PanelIdentity()
	{
		return "VelsaTix";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static CockpitPanelController()
	{
	}

	/// <summary>
	/// Filled only outside this constructor; each key maps to its last received string.
	/// </summary>
	private Dictionary<string, string> receivedValues;

	private TreeNode treeNode;

	private bool initialized;

	/// <summary>
	/// Static, so at most one controller reference is shared across the whole program through this
	/// field.
	/// </summary>
	private static CockpitPanelController sharedInstance;

	private bool isPowered;

	private bool isStandby;

	/// <summary>
	/// Starts as an empty string rather than null, and textPending starts false alongside it.
	/// </summary>
	private string pendingText;

	private bool firstUpdate;

	private bool refreshRequired;

	/// <summary>
	/// Both stay null after construction, since the constructor never assigns them. Null marks that
	/// no range has been recorded yet.
	/// </summary>
	private int? lastRangeLow;

	private int? lastRangeHigh;

	private DateTime lastUpdateTime;

	private bool textPending;

	private bool suspendOutput;

	/// <summary>
	/// Built once in the constructor from the eighteen-integer array and never replaced there.
	/// </summary>
	private CalibrationTable gaugeCalibration;

	private bool cduKeyHeld;

	/// <summary>
	/// The internal tables can be read and changed by any code in the assembly, not only by this
	/// class.
	/// </summary>
	internal Dictionary<string, List<GlobalEntityEnum>> GroupMembers;

	/// <summary>
	/// Maps each switch entity to its input labels. Entries are read only once, by the registration
	/// loop in the constructor.
	/// </summary>
	internal Dictionary<GlobalEntityEnum, string[]> SwitchLabels;

	/// <summary>
	/// Holds only the two entries set in the constructor; any other key is absent.
	/// </summary>
	internal Dictionary<GlobalEntityEnum, double> HoldDurations;

	internal Dictionary<GlobalEntityEnum, string> LedNames;

	/// <summary>
	/// Keyed by the four-character CDU codes described at the CduKeyMap setup in the constructor.
	/// </summary>
	internal Dictionary<string, GlobalEntityEnum> CduKeyMap;

	internal Dictionary<GlobalEntityEnum, string[]> LedGroupNames;

	internal Dictionary<GlobalEntityEnum, int> IntegerStates;

	internal Dictionary<string, GlobalEntityEnum> ShortKeyMap;

	internal Dictionary<GlobalEntityEnum, DateTime> EventTimes;

	internal Dictionary<GlobalEntityEnum, CyvoTor.IndicatorState> IndicatorStates;

	/// <summary>
	/// Keyed by analog input name. Each value is an InputHandler that takes the raw input string,
	/// and the table holds both brightness handlers and volume handlers.
	/// </summary>
	internal Dictionary<string, CockpitPanelController.InputHandler> BrightnessBindings;

	/// <summary>
	/// Null until the end of the constructor, where it is set from EntityRows. It holds forty-eight
	/// items, including repeats and I_NONE.
	/// </summary>
	internal List<GlobalEntityEnum> AllEntities;

	/// <summary>
	/// Seeded only with COM1 and COM2; other radio keys are absent.
	/// </summary>
	internal Dictionary<RadioIDEnum, bool> RadioPower;

	/// <summary>
	/// A jagged array of six rows with eight entries each. Its row order sets the order of
	/// AllEntities.
	/// </summary>
	internal GlobalEntityEnum[][] EntityRows;

	private DateTime lastKeyTime;

	/// <summary>
	/// The four stored frequencies stay null after construction, since the constructor never
	/// assigns them.
	/// </summary>
	private uint? lastFrequency1;

	private uint? lastFrequency2;

	private uint? lastFrequency3;

	private uint? lastFrequency4;

	private int updateCounter;

	private Stopwatch keyStopwatch;

	/// <summary>
	/// Null after construction, since the constructor never assigns it.
	/// </summary>
	private MultiStateSwitch activeSwitch;

	private string com1Text;

	private string com2Text;

	private string nav1Text;

	private string nav2Text;

	private string adf1Text;

	private string adf2Text;

	private string transponderText;

	private bool radiosDirty;

	/// <summary>
	/// Starts empty, with both its keys and values as plain integers.
	/// </summary>
	private Dictionary<int, int> rowValues;

	private bool isShuttingDown;

	/// <summary>
	/// The one string argument carries the raw input text for the bound analog input, as passed to
	/// each BrightnessBindings entry.
	/// </summary>
	internal delegate void InputHandler(string input);
}
