/*
 * Builds the heating and anti-ice side of the aircraft model in one constructor, wiring switches,
 * heaters, valves and lights to buses taken from the aircraft's electrical system. Probe heat
 * switch A feeds the captain-side probe heaters from the first AC bus, and switch B feeds the
 * first-officer side from the second. Each engine anti-ice switch drives a cowl valve whose source
 * list pairs an engine bleed with an EngineAntiIce object. Two small holder objects carry state to
 * callbacks: OverpressureContext gives the cowl lights the fault reports, and ProbeContext gives
 * the temperature message the aircraft and this instance.
 */
using ObdeTro;

namespace AircraftSystems {
	partial class HeatingSystem : Subsystem {
		/// <summary>
		/// Only the switches, the three named pitot heaters, the cowl valves and the TAT parts are
		/// kept; the other heaters and lights built below are not referenced from this class.
		/// </summary>
		AircraftModel aircraft; MultiPositionSwitch probeHeatA; MultiPositionSwitch probeHeatB; PitotHeater captPitot; PitotHeater foPitot; PitotHeater auxPitot; Valve cowlValveLeft; Valve cowlValveRight; internal TatProbe tatProbe; public WingAntiIceSystem tatProbeController;
		/// <summary>
		/// tatProbe is assigned last in the constructor, so this getter can only be used once
		/// construction has finished.
		/// </summary>
		public double TatTemperature => tatProbe.Temperature;
		public HeatingSystem(AircraftModel c) : base("Heating") {
			ProbeContext context = new ProbeContext();
			context.aircraft = c;
			context.heating = this;
			OverpressureContext overpressure = new OverpressureContext();
			// Same object as c, read back through the context.
			aircraft = context.aircraft;
			ElectricalSystem f = context.aircraft.Electrical;
			probeHeatA = new MultiPositionSwitch("Probe heat A", EntityLookup.Get(GlobalEntityEnum.S_OH_PROBE_HEAT_A), AnnunciatorPanel.Overhead, new[] { "Off", "On" });
			probeHeatB = new MultiPositionSwitch("Probe heat B", EntityLookup.Get(GlobalEntityEnum.S_OH_PROBE_HEAT_B), AnnunciatorPanel.Overhead, new[] { "Off", "On" });
			// The index refers to the position array above: cold-and-dark puts both probe heat
			// switches at 0 ("Off"), and ready puts them at 1 ("On").
			CrewAlertMap.SetPosition(StartupState.ColdAndDark, probeHeatA, 0);
			CrewAlertMap.SetPosition(StartupState.Ready, probeHeatA, 1);
			CrewAlertMap.SetPosition(StartupState.ColdAndDark, probeHeatB, 0);
			CrewAlertMap.SetPosition(StartupState.Ready, probeHeatB, 1);
			// One test switch object is shared by all four window heaters below.
			ComponentState g = new MultiPositionSwitch("Window heat test", EntityLookup.Get(GlobalEntityEnum.S_OH_WINDOW_HEAT_TEST), AnnunciatorPanel.Overhead, new[] { "Center", "OVHT", "PWR TEST" });
			// Side A heaters all hang on probeHeatA and AcBuses[0] with a final true; the captain
			// pitot reports on IndicatorBuses[1], the rest on IndicatorBuses[4].
			captPitot = new PitotHeater("Capt Pitot Heat", "CAPT PITOT", GlobalEntityEnum.I_OH_CAPT_PITOT, probeHeatA, f.AcBuses[0], f.IndicatorBuses[1], true);
			new PitotHeater("Alpha Vane Heat L", "L ALPHA\nVANE", GlobalEntityEnum.I_OH_ALPHA_VANE1, probeHeatA, f.AcBuses[0], f.IndicatorBuses[4], true);
			new PitotHeater("Elev pitot Heat L", "L ELEV\nPITOT", GlobalEntityEnum.I_OH_ELEV_PITOT1, probeHeatA, f.AcBuses[0], f.IndicatorBuses[4], true);
			new PitotHeater("tempProbe Heat", "TEMP PROBE", GlobalEntityEnum.I_OH_TEMP_PROBE, probeHeatA, f.AcBuses[0], f.IndicatorBuses[4], true);
			// Side B mirrors this on probeHeatB, AcBuses[1] and IndicatorBuses[3], with a final
			// false.
			foPitot = new PitotHeater("Copilot Pitot Heat", "F/O PITOT", GlobalEntityEnum.I_OH_CO_PITOT, probeHeatB, f.AcBuses[1], f.IndicatorBuses[3], false);
			new PitotHeater("Alpha Vane Heat R", "R ALPHA\nVANE", GlobalEntityEnum.I_OH_ALPHA_VANE2, probeHeatB, f.AcBuses[1], f.IndicatorBuses[3], false);
			new PitotHeater("Elev pitot Heat R", "R ELEV\nPITOT", GlobalEntityEnum.I_OH_ELEV_PITOT2, probeHeatB, f.AcBuses[1], f.IndicatorBuses[3], false);
			auxPitot = new PitotHeater("auxPitot Heat", "AUX PITOT", GlobalEntityEnum.I_OH_AUX_PITOT, probeHeatB, f.AcBuses[1], f.IndicatorBuses[3], false);
			// Buses cross over: Side L and FWD R use AcBuses[1] with a last argument of 4, while
			// FWD L and Side R use AcBuses[0] with 3.
			new WindowHeater("Side L", GlobalEntityEnum.S_OH_WINDOW_HEAT_SL, GlobalEntityEnum.I_OH_WINDOW_HEAT_SL, GlobalEntityEnum.I_OH_WINDOW_HEAT_OFF_SL, GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_SL, f.AcBuses[1], context.aircraft, g, 4);
			new WindowHeater("FWD L", GlobalEntityEnum.S_OH_WINDOW_HEAT_FL, GlobalEntityEnum.I_OH_WINDOW_HEAT_FL, GlobalEntityEnum.I_OH_WINDOW_HEAT_OFF_FL, GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_FL, f.AcBuses[0], context.aircraft, g, 3);
			new WindowHeater("Side R", GlobalEntityEnum.S_OH_WINDOW_HEAT_SR, GlobalEntityEnum.I_OH_WINDOW_HEAT_SR, GlobalEntityEnum.I_OH_WINDOW_HEAT_OFF_SR, GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_SR, f.AcBuses[0], context.aircraft, g, 3);
			new WindowHeater("FWD R", GlobalEntityEnum.S_OH_WINDOW_HEAT_FR, GlobalEntityEnum.I_OH_WINDOW_HEAT_FR, GlobalEntityEnum.I_OH_WINDOW_HEAT_OFF_FR, GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_FR, f.AcBuses[1], context.aircraft, g, 4);
			ComponentState h = new MultiPositionSwitch("Eng Anti-Ice 1", EntityLookup.Get(GlobalEntityEnum.S_OH_ENGINE_AI1), AnnunciatorPanel.Overhead, new[] { "Off", "On" });
			ComponentState j = new MultiPositionSwitch("Eng Anti-Ice 2", EntityLookup.Get(GlobalEntityEnum.S_OH_ENGINE_AI2), AnnunciatorPanel.Overhead, new[] { "Off", "On" });
			EngineAntiIce k = new EngineAntiIce("Eng Anti-Ice L", 2d);
			EngineAntiIce l = new EngineAntiIce("Eng Anti-Ice R", 2d);
			// The left valve takes BatteryBus as its second SourceLink argument where the right
			// takes DcBuses[1]; each lists its own engine bleed (index 0 or 1) and its own
			// EngineAntiIce object.
			cowlValveLeft = new Valve("Cowl valve L", h, (SourceLink)f.DcBuses[0], "Cowl valve open L", EntityLookup.Get(GlobalEntityEnum.I_OH_COWL_VALVE_L), (SourceLink)f.BatteryBus, true, 2, "Cowl valve", "Left", new SourceLink[][] { new SourceLink[] { context.aircraft.Pneumatics.EngineBleeds[0] }, new SourceLink[] { k } });
			cowlValveRight = new Valve("Cowl valve R", j, (SourceLink)f.DcBuses[0], "Cowl valve open R", EntityLookup.Get(GlobalEntityEnum.I_OH_COWL_VALVE_R), (SourceLink)f.DcBuses[1], true, 2, "Cowl valve", "Right", new SourceLink[][] { new SourceLink[] { context.aircraft.Pneumatics.EngineBleeds[1] }, new SourceLink[] { l } });
			// Both reports are stored in overpressure, whose getters the lights below read; they
			// share fault code 30 and the same crew text.
			overpressure.overpressureLeft = new FaultReport("Cowl overpressure L", null, new FaultCodes(new short[] { 30 }), "A cowl anti ice overpressure situation has been detected. Crew should close the cowl anti ice valve.", "Cowl overpressure", "Left");
			overpressure.overpressureRight = new FaultReport("Cowl overpressure R", null, new FaultCodes(new short[] { 30 }), "A cowl anti ice overpressure situation has been detected. Crew should close the cowl anti ice valve.", "Cowl overpressure", "Right");
			// The left light uses IndicatorBuses[0] and the right IndicatorBuses[3]; both join the
			// ANTI_ICE warning group.
			new IndicatorLight("Cowl Anti-Ice L", "COWL ANTI-ICE", EntityLookup.Get(GlobalEntityEnum.I_OH_COWL_AI_L), AnnunciatorPanel.Annunciators, f.IndicatorBuses[0], new IndicatorLight.StateGetter(overpressure.GetLeftIndicatorState), (WarningGroup)WarningGroupProvider.Get(ZenreVio.warningGroupEnum.ANTI_ICE));
			new IndicatorLight("Cowl Anti-Ice R", "COWL ANTI-ICE", EntityLookup.Get(GlobalEntityEnum.I_OH_COWL_AI_R), AnnunciatorPanel.Annunciators, f.IndicatorBuses[3], new IndicatorLight.StateGetter(overpressure.GetRightIndicatorState), (WarningGroup)WarningGroupProvider.Get(ZenreVio.warningGroupEnum.ANTI_ICE));
			// The provider is bound to context, which holds the aircraft and this heating instance
			// for the callback to read.
			new ConditionMessage("TAI ON ABOVE 10`C", false, new ConditionMessage.BoolProvider(context.IsAboveTenDegrees));
			tatProbe = new TatProbe(context.aircraft, f.AcBuses[0]);
			tatProbeController = new WingAntiIceSystem(context.aircraft);
		}

		internal partial class TatProbe : SourceLink {
			AircraftModel aircraft; ComponentState testSwitch; double temperature; SourceLink power;
			/// <summary>
			/// Keeps the aircraft and power source and creates its own two-position test switch.
			/// </summary>
			public TatProbe(AircraftModel aircraftModel, SourceLink powerSource) : base("TAT Probe") {
				aircraft = aircraftModel;
				power = powerSource;
				testSwitch = new MultiPositionSwitch("TAT test", EntityLookup.Get(GlobalEntityEnum.S_OH_TAT_TEST), AnnunciatorPanel.Overhead, new[] { "Off", "Pushed" });
			}
		}
		sealed partial class ProbeContext {
			/// <summary>
			/// Carries the aircraft and the owning subsystem to the IsAboveTenDegrees callback;
			/// both are set just after creation.
			/// </summary>
			public AircraftModel aircraft;
			public HeatingSystem heating;
		}
		sealed partial class OverpressureContext {
			/// <summary>
			/// Filled after construction and read by the cowl light getters.
			/// </summary>
			public FaultReport overpressureLeft;
			public FaultReport overpressureRight;
		}
	}
}
