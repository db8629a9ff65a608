/*
 * Models an aircraft cabin pressurization element and connects it to overhead and main-panel
 * controls. The constructor seeds the controller defaults and builds one PressurizationBindings
 * object, fills in its owner and display power references, and then passes its methods as
 * callbacks to gauges, lamps, gates, switches and the horn. Those callbacks read and set this
 * class's private fields through owner, so the bindings' fields must be set before any control is
 * created. A nested HighAltLandingLogic owns its own button, lamps and failure. FlightPhase lists
 * the phases the controller can be in.
 */
using System;
using ObdeTro;
using CyvoTor;
using BeldaLor;

namespace AlteLin
{
    internal partial class PressurizationSystem : Element
    {
        /// <summary>
        /// Three positions in index order: Auto, Altn and Man. Changes are routed to
        /// bindings.OnPressurizationModeChanged.
        /// </summary>
        private MultiStateSwitch pressurizationModeSwitch;

        /// <summary>
        /// The constructor receives this array and reads its first two entries, so it must hold at
        /// least two packs.
        /// </summary>
        private AirPack[] airPacks;

        private int cabinTemperature;

        /// <summary>
        /// PressurePercent scales this ratio by 100 for display.
        /// </summary>
        [DisplayText]
		private double pressureRatio;

		private double lastCabinPressure;

        [DisplayText]
		private double cabinAltitude;

		private const double DefaultCabinRate = 400d;

		private double targetCabinRate;

        [DisplayText]
		private double outflowValvePosition;

		/// <summary>
		/// Public, unlike most of the state, so other code can read it. GetCabinVerticalSpeed
		/// rounds it for the Cabin VSI gauge.
		/// </summary>
		public double CabinVerticalSpeed;

        [DisplayText]
		public double DifferentialPressure;

		private double leakRate;

		/// <summary>
		/// Holds the two controller power sources, in the order powerA then powerB as passed to the
		/// constructor.
		/// </summary>
		private Element[] controllerPowerElements;

		private Element displayPowerElement;

		private AudioElement cabinAltitudeHorn;

		/// <summary>
		/// Set by OnAltHornCutoutChanged whenever the cutout switch changes. That handler never
		/// clears it.
		/// </summary>
		private bool hornCutoutPushed;

        [DisplayText]
		private int controllerLandAltitude;

        [DisplayText]
		private int controllerFlightAltitude;

		private int cabinAltitudeSetpoint;

        [DisplayText]
		private int maxAltitudeReached;

        [DisplayText]
		private int cabinAltitudeTarget;

        /// <summary>
        /// Nullable, so having no elevation stays distinct from an elevation of 0.
        /// </summary>
        private int? takeoffFieldElevation;

        [DisplayText]
		private int climbRateFactor;

        [DisplayText]
		private int descentRateFactor;

		private bool wasAirborne;

		private bool offScheduleDescent;

		private bool controllerFault;

		/// <summary>
		/// Multiplying a pressure in pascals by this gives psi. For example, 101325 Pa ×
		/// 0.000145037738 ≈ 14.70 psi.
		/// </summary>
		private const double PascalToPsi = 0.000145037738;

		private bool controllerReset;

		/// <summary>
		/// Exposes controllerReset under the property name "reset_controller". The getter is
		/// internal, so only this assembly can read it, while any caller can set it.
		/// </summary>
		[PropertyMeta("reset_controller", "Resets the pressure controller", PropertyType = typeof(InitHook))]
		public bool ControllerReset
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal get
			{
				return controllerReset;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				controllerReset = value;
			}
		}

        /// <summary>
        /// Not set in the constructor, so it starts at the enum's first member, Ground.
        /// </summary>
        private FlightPhase flightPhase;

        private ConditionalTrigger airCondWarningTrigger;

        private NetworkElement passengerOxygenFailure;

        private NetworkElement pressureLossHighFailure;

        private NetworkElement pressureLossLowFailure;

        private NetworkElement masterControllerFailure;

        private NetworkElement alternateControllerFailure;

        private MultiStateSwitch outflowValveSwitch;

        private MultiStateSwitch altHornCutoutSwitch;

        internal AnalogValueElement flightAltitudeIndicator;

		internal AnalogValueElement landAltitudeIndicator;

        private DateTime lastUpdateTime;

        private HighAltLandingLogic highAltLandingLogic;

		/// <summary>
		/// The packs array must have at least two entries, or packs[1] throws. powerA and powerB
		/// become the controller power sources, and displayPower feeds the display-power gate.
		/// </summary>
		public PressurizationSystem(Aircraft aircraft, AirPack[] packs, Element powerA, Element powerB, Element displayPower) : base("Pressurization")
		{
            // Controller defaults: land altitude 100 and flight altitude 25000, matching the
            // initial land knob value of 100. Both rate factors start at 1.
            cabinTemperature = 293;
			controllerLandAltitude = 100;
			controllerFlightAltitude = 25000;
			climbRateFactor = 1;
			descentRateFactor = 1;
            // DateTime.MinValue is earlier than any real timestamp.
            lastUpdateTime = DateTime.MinValue;
			// Every callback below is bound to this one instance. owner and displayPowerElement
			// are assigned here, before any control that could call back is created.
			var bindings = new PressurizationBindings();
			bindings.displayPowerElement = displayPower;
			bindings.owner = this;
            controllerPowerElements = new Element[]
			{
				powerA,
				powerB
			};
			displayPowerElement = bindings.displayPowerElement;
			// The same ActiveMode object is read again later for the cabin altitude lamps. Lamps
			// built with electrical.Nodes[0] and Nodes[3] take their power from that electrical
			// system.
			ElectricalSystem2 electrical = aircraft.ActiveMode;
			// Cabin pressure starts at 101325, one standard atmosphere in pascals, so the cabin
			// begins unpressurized relative to sea level.
			CabinPressure = 101325d;
			airPacks = packs;
            // Detaches the display power element and both packs from this element's children. This
            // element keeps its own references to them.
            RemoveChild(displayPowerElement);
			RemoveChild(packs[0]);
			RemoveChild(packs[1]);
            // The horn sounds whenever bindings.ShouldSoundCabinAltitudeHorn allows it.
            cabinAltitudeHorn = new AudioElement("Cabin alt audio", "altitude.wav", true, new AudioElement.ActivationTest(bindings.ShouldSoundCabinAltitudeHorn), true, 1);
			pressureLossHighFailure = new NetworkElement("Pressure loss high", null, new CyvoTor.ATA(36), "A hull leak causes a major pressure loss. Emergency descend should be performed.", "Depressurization", "Major");
			pressureLossLowFailure = new NetworkElement("Pressure loss low", null, new CyvoTor.ATA(36), "A hull leak causes a minor pressure loss. Pressurization cannot be maintained at higher altitudes.", "Depressurization", "Minor");
            // Each pressure-loss gate reports the IsFrozen flag of the matching failure element
            // created just above.
            new GateElement("Pressure loss high", ElementCategory.Overhead, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_PRESSURE_LOSS_HIGH), new GateElement.GateStateQuery(bindings.IsPressureLossHigh));
			new GateElement("Pressure loss low", ElementCategory.Overhead, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_PRESSURE_LOSS_LOW), new GateElement.GateStateQuery(bindings.IsPressureLossLow));
            new GaugeElement("Cabin altitude", ElementCategory.Overhead, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.G_OH_CABIN_ALT), 1000, "{0:0} Feet", new GaugeElement.ValueGetter(bindings.GetCabinAltitude), new int[]
			{
				0,
				10,
				20,
				25,
				30,
				50
			});
            // Reads the rounded value from GetCabinVerticalSpeed. The array gives the gauge eleven
            // values, symmetric from -4000 to 4000 around 0.
            new GaugeElement("Cabin VSI", ElementCategory.Overhead, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.G_OH_CABIN_VSI), "{0:0} Feet/Min", new GaugeElement.ValueGetter(bindings.GetCabinVerticalSpeed), new int[]
			{
				-4000,
				-3000,
				-2000,
				-1000,
				-500,
				0,
				500,
				1000,
				2000,
				3000,
				4000
			});
            new GaugeElement("Outflow valve position", ElementCategory.Overhead, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.G_OH_OUTFLOW_VALVE), "{0:0} %", new GaugeElement.ValueGetter(bindings.GetOutflowValvePosition), new int[]
			{
				0,
				50,
				100
			});
            new GaugeElement("Pressure differential", ElementCategory.Overhead, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.G_OH_PRESS_DIFF), 100, "{0:0.00} PSI", new GaugeElement.ValueGetter(bindings.GetDifferentialPressure), new int[]
			{
				0,
				1,
				2,
				3,
				8,
				10
			});
			masterControllerFailure = new NetworkElement("Pressuration master controller", null, new CyvoTor.ATA(36), "Master pressurization controller has failed. The system will utilize the alternate pressurization system.", "Pressurization controller", "Master");
			alternateControllerFailure = new NetworkElement("Pressuration alternate controller", null, new CyvoTor.ATA(36), "Alternate pressurization controller has failed. The system will utilize the alternate pressurization system.", "Pressurization controller", "Alternate");
            // Switch positions are indexed 0, 1 and 2 in the order of the label arguments.
            pressurizationModeSwitch = new MultiStateSwitch("Pressurization", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_OH_PRESS_MODE), ElementCategory.Overhead, new MultiStateSwitch.StateChangedHandler(bindings.OnPressurizationModeChanged), "Auto", "Altn", "Man");
			new IndicatorLamp("Pressurization manual", "MANUAL", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_PRES_MANUAL), ElementCategory.Overhead, electrical.Nodes[0], new IndicatorLamp.IndicatorStateGetter(bindings.GetManualState), BeldaLor.IndicatorColor.GREEN);
			// AUTO FAIL and OFF SCHED DESCENT use the shared AIR_COND warning item instead of a
			// fixed colour. MANUAL and ALTN are green.
			new IndicatorLamp("Pressurization auto fail", "AUTO FAIL", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_PRES_AUTO_FAIL), ElementCategory.Overhead, electrical.Nodes[0], new IndicatorLamp.IndicatorStateGetter(bindings.GetAutoFailState), WarningIndicators.GetItem(ZenreVio.warningGroupEnum.AIR_COND));
			new IndicatorLamp("Pressurization altn", "ALTN", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_PRES_ALTN), ElementCategory.Overhead, electrical.Nodes[0], new IndicatorLamp.IndicatorStateGetter(bindings.GetAltnState), BeldaLor.IndicatorColor.GREEN);
			new IndicatorLamp("Off sched descent", "OFF SCHED DESCENT", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_PRES_OFFSCHED), ElementCategory.Overhead, electrical.Nodes[0], new IndicatorLamp.IndicatorStateGetter(bindings.GetOffScheduleDescentState), WarningIndicators.GetItem(ZenreVio.warningGroupEnum.AIR_COND));
			// The dashed state is taken straight from owner.IsClimbPhase.
			new GateElement("Pressurisation display dashed out", ElementCategory.Overhead, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_PRESSURISATION_DASHED), new GateElement.GateStateQuery(bindings.IsDisplayDashed));
			new GateElement("Pressurisation display power", ElementCategory.Overhead, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_PRESSURISATION_DISPLAY_POWER), new GateElement.GateStateQuery(bindings.IsDisplayPowered));
			// The only switch here built without a change handler. Its position is not reported
			// through a callback.
			outflowValveSwitch = new MultiStateSwitch("Outflow valve", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_OH_OUTFLOW_VALVE), ElementCategory.Overhead, "Off", "Open", "Close");
			altHornCutoutSwitch = new MultiStateSwitch("Alt horn cutout", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_OH_ALT_HORN_CUTOUT), ElementCategory.Overhead, new MultiStateSwitch.StateChangedHandler(bindings.OnAltHornCutoutChanged), "Off", "Pushed");
			passengerOxygenFailure = new NetworkElement("Passenger oxygen", null, new CyvoTor.ATA(36), "Passenger oxygen masks have been deployed.", "Passenger oxygen", "Masks deployed");
			// The PASS OXY ON lamp is powered from node 3, unlike the other overhead lamps, which
			// use node 0.
			new IndicatorLamp("Pass oxy on", "PASS OXY ON", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_PASS_OXY_ON), ElementCategory.Overhead, electrical.Nodes[3], new IndicatorLamp.IndicatorStateGetter(bindings.GetPassOxyOnState), WarningIndicators.GetItem(ZenreVio.warningGroupEnum.OVERHEAD));
			new GateElement("Pass oxy deployed", ElementCategory.Overhead, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_OH_PASS_OXY_DEPLOYED), new GateElement.GateStateQuery(bindings.IsPassOxyDeployed));
			// Only the handler keeps this switch, so no field holds a reference to it.
			new MultiStateSwitch("Pass oxygen", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_OH_PASS_OXY), ElementCategory.Overhead, new MultiStateSwitch.StateChangedHandler(bindings.OnPassOxygenChanged), "Normal", "On");
			highAltLandingLogic = new HighAltLandingLogic(aircraft);
            // Tied to the AIR_COND warning item and fired by bindings.IsAirCondWarningActive.
            airCondWarningTrigger = new ConditionalTrigger(WarningIndicators.GetItem(ZenreVio.warningGroupEnum.AIR_COND), new ConditionalTrigger.TriggerCondition(bindings.IsAirCondWarningActive));
			// The captain and first officer lamps are powered from node 1 and use separate state
			// getters. Each is also bound to its own PTT entity.
			new IndicatorLamp("Cabin altitude indicator", "CABIN ALTITUDE", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_MIP_CABIN_ALTITUDE), ElementCategory.MainInstrumentPanel, aircraft.ActiveMode.Nodes[1], new IndicatorLamp.IndicatorStateGetter(bindings.GetCabinAltitudeWarningState), BeldaLor.IndicatorColor.RED).BindEntity(EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MIP_CABIN_ALTITUDE_PTT), false);
			new IndicatorLamp("Cabin altitude indicator FO", "CABIN ALTITUDE", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_MIP_CABIN_ALTITUDE_FO), ElementCategory.MainInstrumentPanel, aircraft.ActiveMode.Nodes[1], new IndicatorLamp.IndicatorStateGetter(bindings.GetCabinAltitudeWarningStateFo), BeldaLor.IndicatorColor.RED).BindEntity(EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MIP_CABIN_ALTITUDE_FO_PTT), false);
            // Detaches the trigger created above from the shared WarningIndicators instance. The
            // reference stays in airCondWarningTrigger.
            WarningIndicators.Instance.Detach(airCondWarningTrigger);
            new NumericalField("Land alt", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.N_OH_LAND_ALT), ElementCategory.Overhead, new NumericalField.BaseFactorGetter(bindings.GetLandAltitude), 0d);
			new NumericalField("Cruise alt", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.N_OH_FLIGHT_ALT), ElementCategory.Overhead, new NumericalField.BaseFactorGetter(bindings.GetCruiseAltitude), 0d);
            // The flight altitude knob accepts -1000 to 42000 and starts at 10000.
            flightAltitudeIndicator = new AnalogValueElement("Flight alt in", ElementCategory.Overhead, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.V_OH_FLTALT), -1000, 42000, false, new AnalogValueElement.ValueAdjuster(AdjustFlightAltitude), EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.E_FLIGHTALT));
            flightAltitudeIndicator.SetValue(10000, false);
            // The land altitude knob accepts -1000 to 14000 and starts at 100.
            landAltitudeIndicator = new AnalogValueElement("Land alt in", ElementCategory.Overhead, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.V_OH_LANDALT), -1000, 14000, false, new AnalogValueElement.ValueAdjuster(AdjustLandAltitude), EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.E_LANDALT));
            landAltitudeIndicator.SetValue(100, false);
		}

		/// <summary>
		/// Derived on each read. For example, a ratio of 0.75 gives 75.
		/// </summary>
		public double PressurePercent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return pressureRatio * 100d;
			}
		}

		private partial class HighAltLandingLogic
		{
            /// <summary>
            /// Read-only view of landingAltitude. It is 10000 unless changed inside this class.
            /// </summary>
            internal int LandingAltitude
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get
				{
					return landingAltitude;
				}
			}

            private Aircraft aircraft;

            private Element batteryBus;

            private NetworkElement inopFailure;

            private PushButton highAltLandingButton;

            private int landingAltitude = 10000;

            /// <summary>
            /// Keeps the aircraft and its battery bus, then creates the INOP failure, the latching
            /// HIGH ALT LDG button and two lamps. The ON lamp is white, the INOP lamp is yellow,
            /// and both are powered from node 0.
            /// </summary>
            internal HighAltLandingLogic(Aircraft owner)
			{
				aircraft = owner;
				batteryBus = owner.ActiveMode.BatteryBus;
                inopFailure = new NetworkElement("High Altitude Landing INOP", null, new CyvoTor.ATA(36), "High Altitude Landing not available", "High Altitude Landing", "INOP");
				// The button is given two entity ids, the switch and its latch, and calls
				// OnHighAltLandingPressed when pressed.
				highAltLandingButton = new PushButton("HIGH ALT LDG", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_OH_HIGH_ALT_LDG), EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_OH_HIGH_ALT_LDG_LATCH), ElementCategory.Overhead, OnHighAltLandingPressed);
				new IndicatorLamp("HIGH ALT LDG ON", "ON", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_HIGH_ALT_LDG_ON), ElementCategory.Overhead, owner.ActiveMode.Nodes[0], new IndicatorLamp.IndicatorStateGetter(GetOnState), BeldaLor.IndicatorColor.WHITE);
				new IndicatorLamp("HIGH ALT LDG INOP", "INOP", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_HIGH_ALT_LDG_INOP), ElementCategory.Overhead, owner.ActiveMode.Nodes[0], new IndicatorLamp.IndicatorStateGetter(GetInopState), BeldaLor.IndicatorColor.YELLOW);
			}
		}

        private sealed partial class PressurizationBindings
        {

            /// <summary>
            /// Must be set before any callback runs. Every method except IsDisplayPowered reads
            /// through it.
            /// </summary>
            public PressurizationSystem owner;

            /// <summary>
            /// Copied back into the owner's displayPowerElement field, so both refer to the same
            /// element.
            /// </summary>
            public Element displayPowerElement;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public PressurizationBindings()
			{
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsPressureLossHigh()
			{
				// Reports the pressure-loss failure through its IsFrozen flag. IsPressureLossLow
				// and IsPassOxyDeployed do the same with their own failures.
				return owner.pressureLossHighFailure.IsFrozen;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsPressureLossLow()
			{
				return owner.pressureLossLowFailure.IsFrozen;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal double GetCabinVerticalSpeed()
			{
				// Math.Round defaults to rounding half to even. So 250.5 shows as 250, while 251.5
				// shows as 252.
				return Math.Round(owner.CabinVerticalSpeed);
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal double GetDifferentialPressure()
			{
				return owner.DifferentialPressure;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsDisplayDashed()
			{
				return owner.IsClimbPhase;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsDisplayPowered()
			{
				// Checked on every call rather than cached, so the gate follows the display supply
				// as it changes.
				return displayPowerElement.IsEnabled();
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void OnAltHornCutoutChanged(int v, int w)
			{
				owner.hornCutoutPushed = true;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsPassOxyDeployed()
			{
				return owner.passengerOxygenFailure.IsFrozen;
			}
        }

		/// <summary>
		/// Members run from Ground (0) to Landing (5) in the order of a flight. Ground is the
		/// default value.
		/// </summary>
		private enum FlightPhase
		{
			Ground,
			Takeoff,
			Climb,
			Cruise,
			Descend,
			Landing
		}
	}
}
