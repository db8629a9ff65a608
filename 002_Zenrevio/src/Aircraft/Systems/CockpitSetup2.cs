/*
 * Builds the table of cockpit setup options and exposes the resulting settings through a small
 * facade. The private constructor constructs one CockpitSetupItem per option, with a label, key,
 * category, enum id, a 0/1 integer and sometimes a list of choice labels. It then calls
 * CockpitSetup.ResetAll, RunInitialize and CockpitSetup.CreateDefault in that order. Later calls
 * either read the CockpitSetup object kept in the setup field or go straight to static members of
 * CockpitSetup and CockpitSetupItem. Some options are only constructed when flags on
 * CacheRegistry, AvionicsFeatures or VariantFeatures are set, so the set of options depends on
 * those flags when the constructor runs.
 */
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Aircraft_Systems
{
	internal partial class CockpitSetup2
	{
		/// <summary>
		/// Private, so instances can only be created from inside this class. The setup field stays
		/// null until the last statement here, so the instance methods that read it depend on this
		/// constructor having finished.
		/// </summary>
		private CockpitSetup2()
		{
			// Each CockpitSetupItem built here is discarded straight away and nothing in this
			// class keeps a reference, so any lasting effect comes from the CockpitSetupItem
			// constructor itself. The arguments are a display label, a key string, a category
			// ("Units", "Display", "Audio", "Options" or "FMS/CDU"), the enum id, an integer, and
			// an optional array of choice labels.
			new CockpitSetupItem("Weight", "weight", "Units", CockpitSetupItemsEnum.Weight, 0, new string[]
			{
				"KG",
				"LBS"
			});
			new CockpitSetupItem("Time", "time", "Units", CockpitSetupItemsEnum.Time, 0, new string[]
			{
				"Local time",
				"UTC",
				"FS time"
			});
			new CockpitSetupItem("Default baro", "baro", "Units", CockpitSetupItemsEnum.Barodefault, 0, new string[]
			{
				"HectoPascal",
				"Inches"
			});
			// Items without a choices array use the five-argument overload. The integer argument
			// is 0 or 1 for every item in this constructor.
			new CockpitSetupItem("AOA Indicator", "aoa", "Display", CockpitSetupItemsEnum.AOA, 0);
			new CockpitSetupItem("Rising runway", "rr", "Display", CockpitSetupItemsEnum.RisingRunway, 0);
			new CockpitSetupItem("Single cue F/D", "singlecue", "Display", CockpitSetupItemsEnum.singleCue, 0);
			new CockpitSetupItem("Trim indicator upper", "trim", "Display", CockpitSetupItemsEnum.TrimIndicator, 0);
			new CockpitSetupItem("Trim indicator lower", "trimlower", "Display", CockpitSetupItemsEnum.TrimIndicatorLower, 0);
			new CockpitSetupItem("Fuel gauges", "fuelGauges", "Display", CockpitSetupItemsEnum.FuelOldStyle, 0, new string[]
			{
				"New style",
				"Old style"
			});
			new CockpitSetupItem("Course lines", "courselines", "Display", CockpitSetupItemsEnum.CourseLines, 1);
			new CockpitSetupItem("Range rings", "rangerings", "Display", CockpitSetupItemsEnum.RangeRings, 1);
			new CockpitSetupItem("TCAS range rings", "tcasrangerings", "Display", CockpitSetupItemsEnum.TCASRangeRings, 1);
			// This item and the next one share the same choice labels but use different keys and
			// enum ids, so each is stored separately.
			new CockpitSetupItem("Orientation:Map", "orientation", "Display", CockpitSetupItemsEnum.Orientation, 1, new string[]
			{
				"Track up",
				"Heading up"
			});
			new CockpitSetupItem("Orientation:Vor", "orientationVor", "Display", CockpitSetupItemsEnum.OrientationVor, 1, new string[]
			{
				"Track up",
				"Heading up"
			});
			// The Layout and EICAS layout choices are labels only. Nothing in this class maps them
			// to numbers.
			new CockpitSetupItem("Layout", "layout", "Display", CockpitSetupItemsEnum.Layout, 0, new string[]
			{
				"Normal",
				"EFIS"
			});
			new CockpitSetupItem("EICAS layout", "eicasLayout", "Display", CockpitSetupItemsEnum.EFISLayout, 0, new string[]
			{
				"Over/Under",
				"Side by Side"
			});
			new CockpitSetupItem("Vertical Situation Display", "vsd", "Display", CockpitSetupItemsEnum.VSD, 0);
			new CockpitSetupItem("Brake temperature", "braketemp", "Display", CockpitSetupItemsEnum.BrakeTemp, 1);
			new CockpitSetupItem("Flight surfaces", "flightSurfaces", "Display", CockpitSetupItemsEnum.flightSurfaces, 1);
			new CockpitSetupItem("Groundspeed in speedtape", "groundspeed", "Display", CockpitSetupItemsEnum.GroundSpeed, 0);
			new CockpitSetupItem("Sim state in PFD", "simState", "Display", CockpitSetupItemsEnum.showSimState, 1);
			new CockpitSetupItem("Show fuel flow in upper EICAS", "upperFF", "Display", CockpitSetupItemsEnum.upperFuelFlow, 1);
			new CockpitSetupItem("Show manual throttle position in EICAS", "manualThrottle", "Display", CockpitSetupItemsEnum.ManualThrottle, 0);
			new CockpitSetupItem("Show datalink advisories in EICAS", "datalinkAdvisories", "Display", CockpitSetupItemsEnum.datalinkAdvisories, 0);
			// The choices are strings even though they read as numbers. This class passes them to
			// the CockpitSetupItem constructor as display text and never parses them.
			new CockpitSetupItem("WX radar resolution (px / nm)", "wxRadarResolution", "Display", CockpitSetupItemsEnum.wxRadarResolution, 0, new string[]
			{
				"20",
				"10",
				"5"
			});
			new CockpitSetupItem("Weather radar sweep", "fadingSweep", "Display", CockpitSetupItemsEnum.fadingSweep, 0, new string[]
			{
				"Fading",
				"Normal"
			});
			new CockpitSetupItem("Suppress EXCESS DATA message", "supressExcessData", "Display", CockpitSetupItemsEnum.supressExcessData, 0);
			// The GPWS callouts run as one item per altitude, from 2500 down to 10. Only the 2500
			// entry passes 0 as its integer argument. Every entry from 1000 down passes 1.
			new CockpitSetupItem("GPWS 2500", "gpws2500", "Audio", CockpitSetupItemsEnum.GPWS2500, 0);
			new CockpitSetupItem("GPWS 1000", "gpws1000", "Audio", CockpitSetupItemsEnum.GPWS1000, 1);
			new CockpitSetupItem("GPWS 500", "gpws500", "Audio", CockpitSetupItemsEnum.GPWS500, 1);
			new CockpitSetupItem("GPWS 400", "gpws400", "Audio", CockpitSetupItemsEnum.GPWS400, 1);
			new CockpitSetupItem("GPWS 300", "gpws300", "Audio", CockpitSetupItemsEnum.GPWS300, 1);
			new CockpitSetupItem("GPWS 200", "gpws200", "Audio", CockpitSetupItemsEnum.GPWS200, 1);
			new CockpitSetupItem("GPWS 100", "gpws100", "Audio", CockpitSetupItemsEnum.GPWS100, 1);
			new CockpitSetupItem("GPWS 50", "gpws50", "Audio", CockpitSetupItemsEnum.GPWS50, 1);
			new CockpitSetupItem("GPWS 40", "gpws40", "Audio", CockpitSetupItemsEnum.GPWS40, 1);
			new CockpitSetupItem("GPWS 30", "gpws30", "Audio", CockpitSetupItemsEnum.GPWS30, 1);
			new CockpitSetupItem("GPWS 20", "gpws20", "Audio", CockpitSetupItemsEnum.GPWS20, 1);
			new CockpitSetupItem("GPWS 10", "gpws10", "Audio", CockpitSetupItemsEnum.GPWS10, 1);
			new CockpitSetupItem("Altitude alert", "altalert", "Audio", CockpitSetupItemsEnum.AltAlert, 1);
			new CockpitSetupItem("Minimums callout", "apminimums", "Audio", CockpitSetupItemsEnum.APMinimums, 0, new string[]
			{
				"Approaching minimums",
				"Plus 100"
			});
			new CockpitSetupItem("Airspeed Low alert", "airspeedlow", "Audio", CockpitSetupItemsEnum.AirspeedLow, 0);
			new CockpitSetupItem("Datalink Chime", "datalinkChime", "Audio", CockpitSetupItemsEnum.DatalinkChime, 1, new string[]
			{
				"None",
				"All",
				"Sterile Cockpit"
			});
			new CockpitSetupItem("Auto Mute", "autoMute", "Options", CockpitSetupItemsEnum.autoMute, 1, new string[]
			{
				"Disabled",
				"Enabled"
			});
			new CockpitSetupItem("Autofailures", "autofailures", "Options", CockpitSetupItemsEnum.AutoFailures, 0);
			new CockpitSetupItem("Door logic", "doorLogic", "Options", CockpitSetupItemsEnum.DoorLogic, 1, new string[]
			{
				"FWD LEFT only",
				"GalbeRia",
				"Disabled"
			});
			new CockpitSetupItem("Engine rating", "engineRating", "Options", CockpitSetupItemsEnum.EngineRating, 1, new string[]
			{
				"24k",
				"26k"
			});
			new CockpitSetupItem("Takeoff speed", "takeoffSpeed", "Options", CockpitSetupItemsEnum.climbSpeed, 1, new string[]
			{
				"V2 + 15",
				"V2 + 20"
			});
			new CockpitSetupItem("Takeoff lateral mode", "takeoffLateral", "Options", CockpitSetupItemsEnum.takeoffHDG, 1, new string[]
			{
				"Blank",
				"HDG SEL"
			});
			new CockpitSetupItem("Automatic ground call", "groundhorn", "Options", CockpitSetupItemsEnum.groundHorn, 1);
			new CockpitSetupItem("Repositioning", "repositioning", "Options", CockpitSetupItemsEnum.Repositioning, 1, new string[]
			{
				"Always quick",
				"Automatic",
				"Always full"
			});
			// Attend has six choices, more than any other item in this table.
			new CockpitSetupItem("Attend indicator", "attend", "Options", CockpitSetupItemsEnum.Attend, 0, new string[]
			{
				"Blink",
				"Steady",
				"Blink 10 sec",
				"Steady 10 sec",
				"Blink 10 sec + Reset Call",
				"Steady 10 sec + Reset Call"
			});
			new CockpitSetupItem("Call indicator ON when pressing the attend button", "attendCallOn", "Options", CockpitSetupItemsEnum.AttendCallOn, 1);
			new CockpitSetupItem("Acquisition alert altitude", "acquisitionAlert", "Options", CockpitSetupItemsEnum.AcquisitionAlt, 0, new string[]
			{
				"750 ft",
				"900 ft"
			});
			new CockpitSetupItem("LE Flap extention scheme", "LEFlapExtScheme", "Options", CockpitSetupItemsEnum.leFlapExtScheme, 0, new string[]
			{
				"Normal",
				"Short field Package"
			});
			new CockpitSetupItem("Seatbelt auto 10k feet option", "seatbeltAltitude", "Options", CockpitSetupItemsEnum.seatbeltAltitude, 0);
			new CockpitSetupItem("Dual elevator trim switches", "dualElevatorTrimSwitches", "Options", CockpitSetupItemsEnum.dualElevatorTrimSwitches, 0);
			new CockpitSetupItem("IRS alignment time", "irsAlignmentTime", "Options", CockpitSetupItemsEnum.irsAlignmentTime, 0, new string[]
			{
				"Normal",
				"Quick"
			});
			new CockpitSetupItem("Slave ISFD barometric setting to Capt EFIS", "SlaveISFDBaroToCaptEFIS", "Options", CockpitSetupItemsEnum.SlaveISFDBaroToCaptEFIS, 0, new string[]
			{
				"No",
				"Yes"
			});
			new CockpitSetupItem("Default ground power at start up", "startUpGndPwr", "Options", CockpitSetupItemsEnum.startUpGndPwr, 1, new string[]
			{
				"Disconnected",
				"Connected"
			});
			// The key string is used as written. Any saved data that refers to this option depends
			// on the exact spelling.
			new CockpitSetupItem("Use legacy radios (5 digits)", "legayRadios", "Options", CockpitSetupItemsEnum.legacyRadios, 0, new string[]
			{
				"Disabled",
				"Enabled"
			});
			new CockpitSetupItem("Link RMI switches to EFIS", "rmiEfisLink", "Options", CockpitSetupItemsEnum.rmiEfisLink, 0, new string[]
			{
				"Disabled",
				"Enabled"
			});
			new CockpitSetupItem("Reset FMS after landing", "fmsReset", "FMS/CDU", CockpitSetupItemsEnum.FMSReset, 0);
			new CockpitSetupItem("RW/APP CRS error message", "rwCourseErrorMessage", "FMS/CDU", CockpitSetupItemsEnum.APPCourseError, 1);
			new CockpitSetupItem("FMS Auto OAT", "FMSautoOAT", "FMS/CDU", CockpitSetupItemsEnum.FMSautoOAT, 1);
			// This item is only constructed when Feature9 is enabled or AdvancedOptions is set. If
			// neither is true, its key never reaches CockpitSetupItem.
			if (CacheRegistry.Instance.IsEnabled(FeatureId.Feature9) || CacheRegistry.Instance.AdvancedOptions)
			{
				new CockpitSetupItem("Navigation data source", "navdataSource", "Options", CockpitSetupItemsEnum.NavdataSource, 0, new string[]
				{
					"Scenery",
					"Database"
				});
			}
			// This gate differs from the others because it also accepts
			// AvionicsFeatures.Instance.Available, not just CacheRegistry flags.
			if (CacheRegistry.Instance.ExtendedOptions || AvionicsFeatures.Instance.Available)
			{
				new CockpitSetupItem("Stickshaker trim", "stickshakerTrim", "Options", CockpitSetupItemsEnum.StickshakerTrim, 0);
			}
			// This is the first of two blocks gated on AdvancedOptions. Whatever order these
			// constructions have, the unconditional Radio Altimeter item falls between the two
			// blocks.
			if (CacheRegistry.Instance.AdvancedOptions)
			{
				new CockpitSetupItem("Extra speedbug", "takeoffbug", "Display", CockpitSetupItemsEnum.ExtraTakeoffBug, 0, new string[]
				{
					"None",
					"80 kts",
					"100 kts"
				});
				new CockpitSetupItem("Reset FMS with no power", "resetFMSWithNoPower", "FMS/CDU", CockpitSetupItemsEnum.resetFMSWithNoPower, 0);
				new CockpitSetupItem("Weather radar model", "weatherRadarModel", "Options", CockpitSetupItemsEnum.wxRadarModel, 0, new string[]
				{
					"Bendix RTA-4",
					"Rockwell WRT-701"
				});
				new CockpitSetupItem("Rudder trim mixer", "rudderTrimMixer", "Options", CockpitSetupItemsEnum.rudderTrimMixer, 0, new string[]
				{
					"Enabled",
					"Disabled"
				});
			}
			// This item is constructed whatever the flags are. It sits between the two
			// AdvancedOptions blocks.
			new CockpitSetupItem("Radio Altimeter", "radioAltimeter", "Display", CockpitSetupItemsEnum.radioAltimeter, 0, new string[]
			{
				"Bottom Center",
				"Above & Right"
			});
			// This is the second AdvancedOptions block. The flag is read again here rather than
			// kept from the first check.
			if (CacheRegistry.Instance.AdvancedOptions)
			{
				new CockpitSetupItem("Standby Database", "standbyNavdata", "Options", CockpitSetupItemsEnum.standbyNavdata, 0);
				new CockpitSetupItem("Save tuning data", "saveTunningData", "Options", CockpitSetupItemsEnum.saveTunningData, 0);
				new CockpitSetupItem("Automatic Windshear", "autoWindshear", "Options", CockpitSetupItemsEnum.autoWindshear, 0, new string[]
				{
					"Enabled",
					"Disabled"
				});
				new CockpitSetupItem("A/T Arm Logic", "ATARMLogic", "Options", CockpitSetupItemsEnum.ATArmLogic, 0, new string[]
				{
					"Unrealistic",
					"Realistic"
				});
				new CockpitSetupItem("A/P Engage Logic", "APEngageLogic", "Options", CockpitSetupItemsEnum.APEngageLogic, 0, new string[]
				{
					"Unrealistic",
					"Realistic"
				});
				new CockpitSetupItem("High Altitude Landing Option", "HiAltLandOption", "Options", CockpitSetupItemsEnum.HiAltLandOption, 0, new string[]
				{
					"Disabled",
					"Enabled"
				});
				new CockpitSetupItem("ALTN DEST", "RTE_ALTNDEST", "FMS/CDU", CockpitSetupItemsEnum.RTE_ALTNDEST, 0);
				new CockpitSetupItem("PLAN FUEL", "PERFINIT_PLANFUEL", "FMS/CDU", CockpitSetupItemsEnum.PERFINIT_PLANFUEL, 0);
			}
			// ACARS Link and PLI mode depend only on ExtendedOptions. AvionicsFeatures does not
			// unlock them here.
			if (CacheRegistry.Instance.ExtendedOptions)
			{
				new CockpitSetupItem("ACARS Link", "ACARSLink", "FMS/CDU", CockpitSetupItemsEnum.ACARSLink, 0);
				new CockpitSetupItem("PLI mode", "PLIMode", "Options", CockpitSetupItemsEnum.PLIMode, 0, new string[]
				{
					"Normal",
					"Enhanced"
				});
			}
			new CockpitSetupItem("Voice Channel Spacing", "VoiceChannelSpacing", "Options", CockpitSetupItemsEnum.VoiceChannelSpacing, 0, new string[]
			{
				"25Khz",
				"8.33Khz"
			});
			new CockpitSetupItem("Use ARP elevation as runway elevation", "useARPElevation", "Options", CockpitSetupItemsEnum.useARPElevation, 0);
			new CockpitSetupItem("Live Weather mode", "weatherInterval", "Options", CockpitSetupItemsEnum.weatherInterval, 0, new string[]
			{
				"Manual",
				"Auto (15 minutes)",
				"Auto (30 minutes)"
			});
			// This item appears only when VariantFeatures.Instance.Available is true.
			if (VariantFeatures.Instance.Available)
			{
				new CockpitSetupItem("737 Classic Option", "ClassicOption", "Options", CockpitSetupItemsEnum.ClassicOption, 1, new string[]
				{
					"Disabled",
					"Enabled"
				});
			}
			// ResetAll runs only after every item above has been constructed, and before
			// RunInitialize and CreateDefault.
			CockpitSetup.ResetAll();
			// RunInitialize is called on this partially constructed instance while setup is still
			// null.
			this.RunInitialize();
			// setup is assigned last, after the reset and initialization, so CreateDefault runs
			// against whatever state those two calls leave behind.
			this.setup = CockpitSetup.CreateDefault();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal int GetItemCount()
		{
			// The call goes to the setup object built in the constructor. Its result can therefore
			// vary with the feature flags that decided which items were constructed.
			return this.setup.GetItemCount();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string[] GetValueNames()
		{
			// GetKeys is static on CockpitSetupItem, and ToArray copies its sequence into a new
			// array on each call. Callers can change the returned array without touching the
			// source.
			return CockpitSetupItem.GetKeys().ToArray<string>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string SaveToString()
		{
			// Calls the static CockpitSetup.SaveToString rather than anything on this instance's
			// setup field.
			return CockpitSetup.SaveToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void LoadFromString(string k)
		{
			// Passes k unchanged to the static CockpitSetup.LoadFromString. This class does no
			// checking of its own on null, empty or malformed text. The setup field is not
			// reassigned here.
			CockpitSetup.LoadFromString(k);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Dictionary<CockpitSetupItemsEnum, int> GetItemValues()
		{
			// Returns whatever dictionary the setup object produces, keyed by enum id.
			return this.setup.GetItemValues();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal int GetItemValue(CockpitSetupItemsEnum k)
		{
			// Passes k to the setup object. Any enum id whose item was gated off by the
			// constructor's flags is handled however CockpitSetup.GetItemValue handles unknown
			// keys.
			return this.setup.GetItemValue(k);
		}

		/// <summary>
		/// A handler that takes no arguments and returns nothing, used as the type of OnReload.
		/// </summary>
		public delegate void ReloadHandler();

		/// <summary>
		/// A static field of the class's own type. The constructor is private, so only code in this
		/// class can create the value stored here.
		/// </summary>
		private static CockpitSetup2 instance;

		/// <summary>
		/// This is a public field rather than an event, so outside code can replace or clear every
		/// subscriber by assignment, not only add or remove its own with += or -=.
		/// </summary>
		public CockpitSetup2.ReloadHandler OnReload;

		/// <summary>
		/// Assigned once, at the end of the constructor, from CockpitSetup.CreateDefault.
		/// GetItemCount, GetItemValues and GetItemValue all read it.
		/// </summary>
		private CockpitSetup setup;
	}
}
