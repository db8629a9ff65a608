/*
 * Builds the miscellaneous panel of the aircraft. The constructor wires switches, annunciators,
 * gauges and indicators to the aircraft's state and electrical buses, in one pass. Shared state
 * lives in two holder objects: a PanelContext wrapping the aircraft passed in, and a SwitchContext
 * that keeps that context plus the switches created along the way. Most callbacks below are
 * delegates to methods on these holders. Some parts depend on flags: circuit breakers on shaker
 * power, stick shaker bindings versus plain annunciators, and the extended ground power and
 * viewpoint switches. For user switches and flap gates, a fresh holder object per loop pass gives
 * each callback its own switch or index.
 */
using ObdeTro;

namespace Aircraft_Systems
{
	internal partial class MiscSystemsPanel : AirDataComputerBase
	{
		public AirspeedIndicator Airspeed;

		public SignPanel Attitude;

		public FuelSystem Fuel;

		public SpeedRefIndicator Warnings;

		public N1SetPanel Controls;

		public ModeSelector Modes;

		public OperatingMode Mode;

		public CoolingFanSelector EquipCoolingSupply;

		public CoolingFanSelector EquipCoolingExhaust;

		public ValueDisplay Display;

		/// <summary>
		/// Two entries, built at the end of the constructor from the same aircraft with opposite
		/// boolean arguments.
		/// </summary>
		public EntityToggle[] Toggles;

		public MiscSystemsPanel(AircraftBridge aircraft)
			: base("Misc")
		{
			// The aircraft is reached from here on through switches.Context.Aircraft, so every
			// delegate bound to a PanelContext method reads this same instance.
			PanelContext context = new PanelContext();
			context.Aircraft = aircraft;
			SwitchContext switches = new SwitchContext();
			switches.Context = context;
			// Called before any field of this panel below is assigned.
			DataRefAttribute.BindFields(null, this);
			Mode = OperatingMode.Instance;
			// No reference is kept here, as with several other objects built below, so whatever
			// these do happens inside their constructors.
			new MiscSwitches();
			new ComponentLink(switches.Context.Aircraft);
			Attitude = new SignPanel(switches.Context.Aircraft);
			// Supply and exhaust fans take different bus pairs: supply uses transfer buses 1 and
			// 0, exhaust uses the ground service bus and transfer bus 1. TransferBuses must
			// therefore hold at least two entries.
			EquipCoolingSupply = new CoolingFanSelector(switches.Context.Aircraft, "Equip cooling supply", GlobalEntityEnum.S_OH_EQUIP_COOLING_SUPPLY, GlobalEntityEnum.I_OH_EQUIP_COOLING_SUPPLY, switches.Context.Aircraft.Electrical.TransferBuses[1], switches.Context.Aircraft.Electrical.TransferBuses[0]);
			EquipCoolingExhaust = new CoolingFanSelector(switches.Context.Aircraft, "Equip cooling exhaust", GlobalEntityEnum.S_OH_EQUIP_COOLING_EXHAUST, GlobalEntityEnum.I_OH_EQUIP_COOLING_EXHAUST, switches.Context.Aircraft.Electrical.GroundServiceBus, switches.Context.Aircraft.Electrical.TransferBuses[1]);
			Airspeed = new AirspeedIndicator(switches.Context.Aircraft);
			new CabinPressure(switches.Context.Aircraft);
			new ElectricalBus(switches.Context.Aircraft);
			switches.LeftStallTest = new StallTestSwitch(true);
			switches.RightStallTest = new StallTestSwitch(false);
			// With circuit breaker simulation on, the left shaker is powered through a breaker fed
			// from the standby bus; with it off, the standby bus itself is the power source. The
			// right side does the same with AC bus 1.
			switches.LeftShakerPower = FeatureFlags.Instance.SimulateCircuitBreakers ? CircuitBreaker.Create("Stick Shaker Left", EntityLookup.Get(GlobalEntityEnum.CB_P18_2_E4_STICKSHAKER_LEFT), 2, "P18-2 E4", switches.Context.Aircraft.Electrical.StandbyBus, false, EntityLookup.Get(GlobalEntityEnum.B_CB_P18_2_E4_STICKSHAKER_LEFT), null) : switches.Context.Aircraft.Electrical.StandbyBus;
			switches.RightShakerPower = FeatureFlags.Instance.SimulateCircuitBreakers ? CircuitBreaker.Create("Stick Shaker Right", EntityLookup.Get(GlobalEntityEnum.CB_P6_1_B6_STICKSHAKER_RIGHT), 2, "P6-1 B6", switches.Context.Aircraft.Electrical.AcBuses[1], false, EntityLookup.Get(GlobalEntityEnum.B_CB_P6_1_B6_STICKSHAKER_RIGHT), null) : switches.Context.Aircraft.Electrical.AcBuses[1];
			// Each shaker binding gets the raw bus as its bus list and, separately, the possibly
			// breaker-wrapped power. With the flag off, only the two annunciators are created,
			// driven by a StickShakerState that starts with ShakerActive false.
			if (CacheRegistry.Instance.StickShakerEnabled)
			{
				new StickShakerBinding(switches.Context.Aircraft, true, new EntityBinding[1] { switches.Context.Aircraft.Electrical.StandbyBus }, switches.LeftShakerPower, switches.LeftStallTest);
				new StickShakerBinding(switches.Context.Aircraft, false, new EntityBinding[1] { switches.Context.Aircraft.Electrical.AcBuses[1] }, switches.RightShakerPower, switches.RightStallTest);
			}
			else
			{
				StickShakerState shakerState = new StickShakerState();
				shakerState.Switches = switches;
				shakerState.ShakerActive = false;
				new Annunciator("Stick shaker", ControlGroups.Misc, EntityLookup.Get(GlobalEntityEnum.B_STICKSHAKER), new Annunciator.StateCallback(shakerState.IsCaptainShaking));
				new Annunciator("Stick shaker F/O", ControlGroups.Misc, EntityLookup.Get(GlobalEntityEnum.B_STICKSHAKER_FO), new Annunciator.StateCallback(shakerState.IsFirstOfficerShaking));
			}
			switches.MachWarningTest1 = new MultiStateSwitch("Mach Airspeed warning test no1", EntityLookup.Get(GlobalEntityEnum.S_OH_MACH_WARNING_TEST_1), ControlGroups.Misc, new string[] { "Off", "Pushed" });
			switches.MachWarningTest2 = new MultiStateSwitch("Mach Airspeed warning test no2", EntityLookup.Get(GlobalEntityEnum.S_OH_MACH_WARNING_TEST_2), ControlGroups.Misc, new string[] { "Off", "Pushed" });
			// The Mach warning test switches are stored on switches just before this, and the
			// running check is a method on that same switches object.
			new GuardedExecution("Overspeed", "Clacker.wav", true, new GuardedExecution.RunningCheck(switches.IsOverspeed), true);
			GlobalEntityEnum[] userEntities = new GlobalEntityEnum[20]
			{
				GlobalEntityEnum.B_USER_1,
				GlobalEntityEnum.B_USER_2,
				GlobalEntityEnum.B_USER_3,
				GlobalEntityEnum.B_USER_4,
				GlobalEntityEnum.B_USER_5,
				GlobalEntityEnum.B_USER_6,
				GlobalEntityEnum.B_USER_7,
				GlobalEntityEnum.B_USER_8,
				GlobalEntityEnum.B_USER_9,
				GlobalEntityEnum.B_USER_10,
				GlobalEntityEnum.B_USER_11,
				GlobalEntityEnum.B_USER_12,
				GlobalEntityEnum.B_USER_13,
				GlobalEntityEnum.B_USER_14,
				GlobalEntityEnum.B_USER_15,
				GlobalEntityEnum.B_USER_16,
				GlobalEntityEnum.B_USER_17,
				GlobalEntityEnum.B_USER_18,
				GlobalEntityEnum.B_USER_19,
				GlobalEntityEnum.B_USER_20
			};
			// The loop counts from 1 so the labels read "User 1" to "User 20", and indexes with
			// userNumber - 1. For example, userNumber 1 gives "User 1 in" and "User 1 out" on
			// B_USER_1. The input switch is created without an entity. Each pass makes its own
			// UserSwitchState, so each annunciator's callback is tied to its own switch.
			for (int userNumber = 1; userNumber <= 20; userNumber++)
			{
				UserSwitchState userState = new UserSwitchState();
				userState.Switch = new MultiStateSwitch("User " + userNumber + " in", ControlGroups.Misc, new string[] { "Off", "On" });
				new Annunciator("User " + userNumber + " out", ControlGroups.Misc, EntityLookup.Get(userEntities[userNumber - 1]), new Annunciator.StateCallback(userState.IsOn));
			}
			Display = new ValueDisplay(switches.Context.Aircraft, switches.Context.Aircraft.Electrical.BatteryBus);
			new LeDevicesPanel(switches.Context.Aircraft);
			// Both trim gauges read through PanelContext, whose two getters return the same
			// Aircraft.GetElevatorTrim() value. Only the first is tied to an entity.
			new Gauge("Elevator trim gauge", ControlGroups.Gauges, EntityLookup.Get(GlobalEntityEnum.G_PED_ELEV_TRIM), "{0}", new Gauge.ValueReader(switches.Context.GetElevatorTrim), new int[] { 1, 4, 8, 12 });
			new Gauge("Elevator trim gauge 2", ControlGroups.Gauges, "{0}", new Gauge.ValueReader(switches.Context.GetElevatorTrimSecondary), new int[] { 1, 4, 8, 12 });
			new DisarmSwitch("Start valve open left", ControlGroups.Indicators, new DisarmSwitch.DisarmStateHandler(switches.Context.GetStartValveLeftState));
			new DisarmSwitch("Start valve open right", ControlGroups.Indicators, new DisarmSwitch.DisarmStateHandler(switches.Context.GetStartValveRightState));
			new DisarmSwitch("Low oil pressure left", ControlGroups.Indicators, new DisarmSwitch.DisarmStateHandler(switches.Context.GetLowOilPressureLeftState));
			new DisarmSwitch("Low oil pressure right", ControlGroups.Indicators, new DisarmSwitch.DisarmStateHandler(switches.Context.GetLowOilPressureRightState));
			Fuel = new FuelSystem(switches.Context.Aircraft);
			// The state handler is StaticIndicators.GetOffState, which returns OFF
			// unconditionally, so press-to-test is attached on top of a fixed OFF state.
			new DisarmSwitch("Stab out of trim", EntityLookup.Get(GlobalEntityEnum.I_MIP_STAB_OUT_OF_TRIM), ControlGroups.Indicators, new DisarmSwitch.DisarmStateHandler(StaticIndicators.Instance.GetOffState)).WithPressToTest(EntityLookup.Get(GlobalEntityEnum.S_MIP_STAB_OUT_OF_TRIM_PTT), false);
			// The captain and first officer takeoff config lights share DC bus 1 and the red
			// colour. They differ only in entity, state handler and press-to-test switch.
			new DisarmSwitch("Takeoff config", "TAKEOFF CONFIG", EntityLookup.Get(GlobalEntityEnum.I_MIP_TAKEOFF_CONFIG), ControlGroups.Indicators, switches.Context.Aircraft.Electrical.DcBuses[1], new DisarmSwitch.DisarmStateHandler(switches.Context.GetTakeoffConfigState), BeldaLor.IndicatorColor.RED).WithPressToTest(EntityLookup.Get(GlobalEntityEnum.S_MIP_TAKEOFF_CONFIG_PTT), false);
			new DisarmSwitch("Takeoff config FO", "TAKEOFF CONFIG", EntityLookup.Get(GlobalEntityEnum.I_MIP_TAKEOFF_CONFIG_FO), ControlGroups.Indicators, switches.Context.Aircraft.Electrical.DcBuses[1], new DisarmSwitch.DisarmStateHandler(switches.Context.GetTakeoffConfigFoState), BeldaLor.IndicatorColor.RED).WithPressToTest(EntityLookup.Get(GlobalEntityEnum.S_MIP_TAKEOFF_CONFIG_FO_PTT), false);
			Warnings = new SpeedRefIndicator();
			Controls = new N1SetPanel();
			Modes = new ModeSelector();
			// FlightFreeze is stored on switches so that the pushbutton toggle below, bound to
			// switches.OnFlightFreezeToggle, is a method of the same object. Pause follows the
			// same pattern.
			switches.FlightFreeze = new MultiStateSwitch("Flight freeze", ControlGroups.Misc, new MultiStateSwitch.ChangeCallback(switches.Context.OnFlightFreezeChanged), new string[] { "Off", "On" });
			new MultiStateSwitch("Flight freeze toggle", ControlGroups.Misc, new MultiStateSwitch.ChangeCallback(switches.OnFlightFreezeToggle), new string[] { "Normal", "Pushed" });
			new DisarmSwitch("Pause indicator", ControlGroups.Misc, new DisarmSwitch.DisarmStateHandler(switches.Context.GetPauseIndicatorState));
			switches.PauseSwitch = new MultiStateSwitch("Pause", ControlGroups.Misc, new MultiStateSwitch.ChangeCallback(switches.Context.OnPauseChanged), new string[] { "Off", "On" });
			new MultiStateSwitch("Pause toggle", ControlGroups.Misc, new MultiStateSwitch.ChangeCallback(switches.OnPauseToggle), new string[] { "Normal", "Pushed" });
			// These four switches exist only when ExtendedControlsEnabled is set. Without it,
			// ground power and viewpoint changes have no switch on this panel.
			if (CacheRegistry.Instance.ExtendedControlsEnabled)
			{
				new MultiStateSwitch("Ground power available", ControlGroups.Misc, new MultiStateSwitch.ChangeCallback(switches.Context.OnGroundPowerChanged), new string[] { "Off", "Available" });
				new MultiStateSwitch("ViewPoint Captain", ControlGroups.Misc, new MultiStateSwitch.ChangeCallback(switches.Context.OnViewpointCaptain), new string[] { "Normal", "Pushed" });
				new MultiStateSwitch("ViewPoint Center", ControlGroups.Misc, new MultiStateSwitch.ChangeCallback(switches.Context.OnViewpointCenter), new string[] { "Normal", "Pushed" });
				new MultiStateSwitch("ViewPoint First Officer", ControlGroups.Misc, new MultiStateSwitch.ChangeCallback(switches.Context.OnViewpointFirstOfficer), new string[] { "Normal", "Pushed" });
			}
			new TrimPanel();
			// Both trim warnings get the TransferBuses array and DC bus 3, so DcBuses needs at
			// least four entries.
			EntityBinding[] buses = switches.Context.Aircraft.Electrical.TransferBuses;
			new SpeedTrimWarning(buses, switches.Context.Aircraft.Electrical.DcBuses[3]);
			buses = switches.Context.Aircraft.Electrical.TransferBuses;
			new MachTrimFault(buses, switches.Context.Aircraft.Electrical.DcBuses[3]);
			// "{0:0}" shows the heading as a whole number; for example, 123.6 is displayed as
			// "124".
			new Gauge("Wet compass", ControlGroups.Indicators, EntityLookup.Get(GlobalEntityEnum.G_MIP_WET_COMPASS), "{0:0}", new Gauge.ValueReader(switches.Context.GetCompassHeading), new int[] { 0, 90, 180, 270 });
			new Annunciator("Ground gate", ControlGroups.Misc, EntityLookup.Get(GlobalEntityEnum.B_GROUND_GATE), new Annunciator.StateCallback(switches.Context.IsOnGround));
			new Annunciator("Nosewheel rotating", ControlGroups.Misc, EntityLookup.Get(GlobalEntityEnum.B_NOSEWHEEL_ROTATING), new Annunciator.StateCallback(switches.Context.IsNosewheelRotating));
			// Gear override is stored on switches before the release solenoid annunciator, whose
			// callback is a method on switches.
			switches.GearOverride = new MultiStateSwitch("Gear handle lock override", EntityLookup.Get(GlobalEntityEnum.S_MIP_GEAR_OVERRIDE), ControlGroups.Indicators, new string[] { "Normal", "Override" });
			new Annunciator("Gear handle release solenoid", ControlGroups.Misc, EntityLookup.Get(GlobalEntityEnum.B_GEAR_HANDLE_RELEASE), new Annunciator.StateCallback(switches.IsGearHandleReleased));
			new Annunciator("Braking", ControlGroups.Misc, EntityLookup.Get(GlobalEntityEnum.B_BRAKING), new Annunciator.StateCallback(switches.Context.IsBraking));
			new Annunciator("Speedbrake extended in air", ControlGroups.Misc, EntityLookup.Get(GlobalEntityEnum.B_SPEED_BRAKE_AIR), new Annunciator.StateCallback(StaticIndicators.Instance.IsSpeedBrakeExtendedInAir));
			new Annunciator("Speedbrake extended", ControlGroups.Misc, EntityLookup.Get(GlobalEntityEnum.B_SPEED_BRAKE), new Annunciator.StateCallback(StaticIndicators.Instance.IsSpeedBrakeExtended));
			new Annunciator("Gear wind", ControlGroups.Misc, EntityLookup.Get(GlobalEntityEnum.B_GEAR_WIND), new Annunciator.StateCallback(StaticIndicators.Instance.IsGearWindActive));
			new NumericDataItem("Radio altitude", EntityLookup.Get(GlobalEntityEnum.N_RADIO_ALTITUDE), ControlGroups.Misc, new NumericDataItem.ValueGetter(StaticIndicators.Instance.GetRadioAltitude), 0d);
			// Index i pairs flapDetents[i] with flapEntities[i]. For example, i = 3 gives detent
			// 5, label "Flap gate 5" and B_FLAP_5, while i = 0 is labelled "up" rather than "0".
			// Both arrays are rebuilt on every pass, and each gate has its own FlapGateState
			// holding i.
			for (int i = 0; i < 9; i++)
			{
				FlapGateState flapState = new FlapGateState();
				flapState.Index = i;
				int[] flapDetents = new int[9]
				{
					0,
					1,
					2,
					5,
					10,
					15,
					25,
					30,
					40
				};
				GlobalEntityEnum[] flapEntities = new GlobalEntityEnum[9]
				{
					GlobalEntityEnum.B_FLAP_0,
					GlobalEntityEnum.B_FLAP_1,
					GlobalEntityEnum.B_FLAP_2,
					GlobalEntityEnum.B_FLAP_5,
					GlobalEntityEnum.B_FLAP_10,
					GlobalEntityEnum.B_FLAP_15,
					GlobalEntityEnum.B_FLAP_25,
					GlobalEntityEnum.B_FLAP_30,
					GlobalEntityEnum.B_FLAP_40
				};
				new Annunciator("Flap gate " + (flapDetents[i] == 0 ? "up" : flapDetents[i].ToString()), ControlGroups.FlapGates, EntityLookup.Get(flapEntities[i]), new Annunciator.StateCallback(flapState.IsAtGate));
			}
			// The first argument of GetIrsAlignCallback is zero-based, so 0 feeds the IRS 1 lights
			// and 1 feeds the IRS 2 lights.
			new Annunciator("IRS 1 attitude", ControlGroups.Irs, EntityLookup.Get(GlobalEntityEnum.B_IRS1_ATTITUDE), GetIrsAlignCallback(0, IRSAlignType.HasAtt));
			new Annunciator("IRS 1 heading", ControlGroups.Irs, EntityLookup.Get(GlobalEntityEnum.B_IRS1_HEADING), GetIrsAlignCallback(0, IRSAlignType.HasHeading));
			new Annunciator("IRS 1 position", ControlGroups.Irs, EntityLookup.Get(GlobalEntityEnum.B_IRS1_POSITION), GetIrsAlignCallback(0, IRSAlignType.HasPos));
			new Annunciator("IRS 2 attitude", ControlGroups.Irs, EntityLookup.Get(GlobalEntityEnum.B_IRS2_ATTITUDE), GetIrsAlignCallback(1, IRSAlignType.HasAtt));
			new Annunciator("IRS 2 heading", ControlGroups.Irs, EntityLookup.Get(GlobalEntityEnum.B_IRS2_HEADING), GetIrsAlignCallback(1, IRSAlignType.HasHeading));
			new Annunciator("IRS 2 position", ControlGroups.Irs, EntityLookup.Get(GlobalEntityEnum.B_IRS2_POSITION), GetIrsAlignCallback(1, IRSAlignType.HasPos));
			new Annunciator("Attend active", ControlGroups.Misc, EntityLookup.Get(GlobalEntityEnum.B_ATTEND_ACTIVE), new Annunciator.StateCallback(switches.Context.IsAttendActive));
			Toggles = new EntityToggle[2]
			{
				new EntityToggle(switches.Context.Aircraft, true),
				new EntityToggle(switches.Context.Aircraft, false)
			};
		}

		private sealed partial class PanelContext
		{
			/// <summary>
			/// Set once in the panel constructor. Every getter here dereferences it without a
			/// check.
			/// </summary>
			public AircraftBridge Aircraft;

			internal double GetElevatorTrim()
			{
				return Aircraft.GetElevatorTrim();
			}

			/// <summary>
			/// Returns the same value as GetElevatorTrim, so both trim gauges follow one source.
			/// </summary>
			internal double GetElevatorTrimSecondary()
			{
				return Aircraft.GetElevatorTrim();
			}

			internal double GetCompassHeading()
			{
				// The wet compass shows the aircraft's magnetic heading as passed in, with no
				// conversion here.
				return Aircraft.MagneticHeading;
			}

			internal bool IsOnGround()
			{
				return Aircraft.OnGround;
			}

			internal bool IsAttendActive()
			{
				return Aircraft.IsAttendActive();
			}
		}

		private sealed partial class SwitchContext
		{
			/// <summary>
			/// The shaker power fields hold either a circuit breaker or the bare bus, depending on
			/// the breaker flag when the panel was built.
			/// </summary>
			public EntityBinding LeftShakerPower;

			public StallTestSwitch LeftStallTest;

			public EntityBinding RightShakerPower;

			public StallTestSwitch RightStallTest;

			/// <summary>
			/// Declared as IAircraftSource although the constructor assigns MultiStateSwitch
			/// instances.
			/// </summary>
			public IAircraftSource MachWarningTest1;

			public IAircraftSource MachWarningTest2;

			public MultiStateSwitch FlightFreeze;

			public MultiStateSwitch PauseSwitch;

			public IAircraftSource GearOverride;

			public PanelContext Context;
		}

		private sealed partial class StickShakerState
		{
			/// <summary>
			/// Set false when the annunciator path is chosen; nothing in the constructor sets it
			/// afterwards.
			/// </summary>
			public bool ShakerActive;

			public SwitchContext Switches;
		}

		private sealed partial class UserSwitchState
		{
			public IAircraftSource Switch;
		}

		private sealed partial class FlapGateState
		{
			/// <summary>
			/// Zero-based position into the nine flap detents, from 0 (up) to 8 (detent 40).
			/// </summary>
			public int Index;
		}

		private sealed partial class StaticIndicators
		{
			/// <summary>
			/// One shared instance whose methods serve as delegates for several indicators.
			/// </summary>
			public static readonly StaticIndicators Instance = new StaticIndicators();

			internal CyvoTor.IndicatorState GetOffState()
			{
				return CyvoTor.IndicatorState.OFF;
			}

			internal bool IsSpeedBrakeExtended()
			{
				// Reads AircraftBridge.Instance rather than the aircraft handed to the panel
				// constructor.
				return AircraftBridge.Instance.IsSpeedBrakeExtended();
			}
		}

		/// <summary>
		/// Pairs a zero-based IRS index with the kind of alignment being reported.
		/// </summary>
		private sealed class IrsAlignState
		{
			public int IrsIndex;

			public IRSAlignType AlignType;
		}
	}
}
