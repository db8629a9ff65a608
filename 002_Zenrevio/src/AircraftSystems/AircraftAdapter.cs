/*
 * Gives the rest of the program one shared object for reading aircraft state. It holds subsystem
 * objects in private fields and exposes them through read-only properties, along with system
 * information and a few settable values. Most properties just read or write their own backing
 * field. FuelFreeze passes through to the inner flight-data source, and the version and product
 * details are read live from ObdeTro.ProtocolData. Label, Evaluate, Apply, IsPaused and
 * ScriptHandler hold no logic here: each asks Module1.Invoke.Invoke for a delegate by integer key,
 * casts it to a specific delegate type, and calls it.
 */
using System;
using System.ServiceModel;
using System.Windows.Forms;
using System.Media;
using System.Net.Http;
using System.Web;
using System.Xml.Serialization;
using System.Numerics;
using SharpDX.DirectInput;
using System.Management;
using System.ComponentModel.DataAnnotations;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Runtime.InteropServices.ComTypes;

namespace AircraftSystems
{
    internal partial class AircraftAdapter : IAircraftState, IAircraftSnapshot
    {
        /// <summary>
        /// Backing fields for the subsystem properties below. Their setters are private, so code
        /// outside this class can read each subsystem but cannot replace it.
        /// </summary>
        private AirframeData airframe;
        private FuelSystem fuel;
        private HydraulicSystem hydraulics;
        private ElectricalSystem electrical;
        private PneumaticSystem pneumatics;
        private NavigationSystem navigation;
        private AutopilotSystem autopilot;
        private WeatherSystem weather;
        /// <summary>
        /// Exposed as the Radio property, so callers of Radio receive this EngineFailures object.
        /// </summary>
        private EngineFailures radio;
        private LightingSystem lighting;
        /// <summary>
        /// Exposed as the Doors property, which therefore returns an FmcHost.
        /// </summary>
        private FmcHost doors;
        private ThrottleSystem throttle;
        private BrakeSystem brakes;
        private LandingGearSystem landingGear;
        private TransponderSystem transponder;
        private FlapSystem flaps;
        private FlightControls trim;
        private CabinSystem cabin;
        private IceProtectionSystem ice;
        private EngineSystem engines;
        private InstrumentSystem instruments;
        /// <summary>
        /// Exposed as the Clock property, which therefore returns an AuralWarningSystem.
        /// </summary>
        private AuralWarningSystem clock;

        private bool initialized;
        private bool started;
        /// <summary>
        /// Public field with no property around it, so any code can read or replace the context
        /// directly.
        /// </summary>
        public SimulationContext Context;
        /// <summary>
        /// FuelFreeze reads and writes straight through this reference, so it must be assigned
        /// before FuelFreeze is used, or that property throws a NullReferenceException.
        /// </summary>
        private IFlightDataSource innerAircraft;
        private bool alertActive;
        private bool alertAcknowledged;
        /// <summary>
        /// Compile-time constant fixed at 5; changing it needs a rebuild rather than a runtime
        /// setting.
        /// </summary>
        private const int MaxAlertCount = 5;
        private AlarmMessage moderateIcingAlert;
        private AlarmMessage severeIcingAlert;
        private RuntimeRecord? lastRecord;
        private bool needsRefresh;
        /// <summary>
        /// Public field that Enable and Disable set; code can also write it directly, which
        /// bypasses those two methods.
        /// </summary>
        public bool isEnabled;
        private string lastMessage;
        private byte switchPosition;
        private bool muted;
        private bool alertSuppressed;
        private bool autoThrottleEngaged;
        /// <summary>
        /// Reposition targets for altitude, heading, speed, vertical speed, bank and pitch are
        /// whole ints, so a fractional value such as 1500.7 cannot be held here. Latitude and
        /// longitude below are doubles and keep their fractions.
        /// </summary>
        private int repositionAltitude;
        private int repositionHeading;
        private int repositionSpeed;
        private int repositionVerticalSpeed;
        private int repositionBank;
        private int repositionPitch;
        private double reposLatitude;
        private double reposLongitude;
        private bool reposOnGround;
        /// <summary>
        /// Guidance on/off flag kept alongside separate pitch, roll and yaw values, so the three
        /// axis values can persist while guidance is off.
        /// </summary>
        private bool pilotGuidanceEnabled;
        private double pilotGuidancePitch;
        private double pilotGuidanceRoll;
        private double pilotGuidanceYaw;
        private bool weatherCleared;
        private bool tqInputsDisabled;
        private bool repositionApply;

        /// <summary>
        /// Gets the singleton instance
        /// </summary>
        public static AircraftAdapter Instance {
            // NoInlining tells the JIT never to inline this accessor, so each read is a real call
            // to it; every accessor below carries the same attribute.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // The cast throws InvalidCastException if the shared IAircraftState instance is a
                // different implementation; a null instance passes through as null.
                return (AircraftAdapter)AircraftSystems.IAircraftState.Instance;
            }
        }

        /// <summary>
        /// Gets the airframe data
        /// </summary>
        public AirframeData Airframe {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return airframe;
            }
            // Private setter: only code inside this class can swap the airframe object. Every
            // subsystem property below follows the same pattern.
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set {
                airframe = value;
            }
        }

        /// <summary>
        /// Gets the fuel data
        /// </summary>
        public FuelSystem Fuel {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return fuel;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set {
                fuel = value;
            }
        }

        /// <summary>
        /// Gets the hydraulics data
        /// </summary>
        public HydraulicSystem Hydraulics {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return hydraulics;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set {
                hydraulics = value;
            }
        }

        /// <summary>
        /// Gets the electrical data
        /// </summary>
        public ElectricalSystem Electrical {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return electrical;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set {
                electrical = value;
            }
        }

        /// <summary>
        /// Gets the pneumatics data
        /// </summary>
        public PneumaticSystem Pneumatics {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return pneumatics;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set {
                pneumatics = value;
            }
        }

        /// <summary>
        /// Gets the navigation data
        /// </summary>
        public NavigationSystem Navigation {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return navigation;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set {
                navigation = value;
            }
        }

        /// <summary>
        /// Gets the autopilot data
        /// </summary>
        public AutopilotSystem Autopilot {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return autopilot;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set {
                autopilot = value;
            }
        }

        /// <summary>
        /// Gets the weather data
        /// </summary>
        public WeatherSystem Weather {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return weather;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set {
                weather = value;
            }
        }

        /// <summary>
        /// Gets the radio data
        /// </summary>
        public EngineFailures Radio {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return radio;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set {
                radio = value;
            }
        }

        /// <summary>
        /// Gets the lighting data
        /// </summary>
        public LightingSystem Lighting {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return lighting;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set {
                lighting = value;
            }
        }

        /// <summary>
        /// Gets the doors data
        /// </summary>
        public FmcHost Doors {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return doors;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set {
                doors = value;
            }
        }

        /// <summary>
        /// Gets the throttle data
        /// </summary>
        public ThrottleSystem Throttle {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return throttle;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set {
                throttle = value;
            }
        }

        /// <summary>
        /// Gets the brakes data
        /// </summary>
        public BrakeSystem Brakes {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return brakes;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set {
                brakes = value;
            }
        }

        /// <summary>
        /// Gets the landing gear data
        /// </summary>
        public LandingGearSystem LandingGear {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return landingGear;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set {
                landingGear = value;
            }
        }

        /// <summary>
        /// Gets the transponder data
        /// </summary>
        public TransponderSystem Transponder {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return transponder;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set {
                transponder = value;
            }
        }

        /// <summary>
        /// Gets the flaps data
        /// </summary>
        public FlapSystem Flaps {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return flaps;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set {
                flaps = value;
            }
        }

        /// <summary>
        /// Gets the trim data
        /// </summary>
        public FlightControls Trim {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return trim;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set {
                trim = value;
            }
        }

        /// <summary>
        /// Gets the cabin data
        /// </summary>
        public CabinSystem Cabin {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return cabin;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set {
                cabin = value;
            }
        }

        /// <summary>
        /// Gets the ice data
        /// </summary>
        public IceProtectionSystem Ice {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ice;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set {
                ice = value;
            }
        }

        /// <summary>
        /// Gets the engines data
        /// </summary>
        public EngineSystem Engines {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return engines;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set {
                engines = value;
            }
        }

        /// <summary>
        /// Gets the instruments data
        /// </summary>
        public InstrumentSystem Instruments {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return instruments;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set {
                instruments = value;
            }
        }

        /// <summary>
        /// Gets the clock data
        /// </summary>
        public AuralWarningSystem Clock {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return clock;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set {
                clock = value;
            }
        }

        private string[] arguments;

        /// <summary>
        /// Unlike the subsystem properties, the setter is public. It stores the array reference
        /// itself, so later changes the caller makes to its elements are visible here.
        /// </summary>
        public string[] Arguments {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return arguments;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                arguments = value;
            }
        }

        /// <summary>
        /// Stays null until PfdWarning is first assigned.
        /// </summary>
        private string pfdWarningMessage;

        /// <summary>
        /// Gets / sets a custom warning messages to be shown on the PFD
        /// </summary>
        [DataRef("DEU.PFDWarning", "Shows custom message on PFD")]
        public string PfdWarning {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return pfdWarningMessage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // Stored as given with no check, so null, empty or very long text all pass
                // straight through.
                pfdWarningMessage = value;
            }
        }

        private RuntimeRecord ScriptHandler {
            get {
                // Nothing is cached: each read fetches the delegate for key 404 and calls it with
                // this object. If that delegate is not a RuntimeRecordGetter, the cast throws
                // InvalidCastException.
                return ((RuntimeRecordGetter)Module1.Invoke.Invoke(404))(this);
            }
        }

        private double icingFactor;

        /// <summary>
        /// Gets / sets the icing factor to be used between 0 (no icing) and 1
        /// </summary>
        [DataRef("environment.icing", "Icing factor between 0 and 1")]
        public double IcingFactor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return icingFactor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // The value is stored without clamping, so keeping it between 0 and 1 is up to
                // callers; setting 1.5 stores 1.5.
                icingFactor = value;
            }
        }

        public static bool IsPaused {
            get {
                // Static, and the delegate for key 405 takes no arguments, so the result does not
                // depend on any adapter instance and is fetched fresh on each read.
                return ((ParameterlessBoolFunc)Module1.Invoke.Invoke(405))();
            }
        }

        public string Label {
            get {
                // Reading and writing go through separate delegates (keys 406 and 407), each given
                // this object. No field in this class holds the label, so it lives wherever those
                // delegates keep it.
                return ((GetNameHandler)Module1.Invoke.Invoke(406))(this);
            }
            set {
                ((SetNameHandler)Module1.Invoke.Invoke(407))(this, value);
            }
        }

        /// <summary>
        /// Gets / sets the fuel freeze state
        /// </summary>
        [DataRef("simulator.fuelFreeze", "Control for enabling fuel freeze")]
        public bool FuelFreeze {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.innerAircraft.FuelFreeze; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.innerAircraft.FuelFreeze = value; }
        }

        /// <summary>
        /// Gets the GalbeRia version
        /// </summary>
        [DataRef("system.version", "Full version string of the Zenrevio system instance")]
        public string SystemVersion {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Read on every access from the static ObdeTro.ProtocolData, so a change
                // there shows up here with no refresh.
                return ObdeTro.ProtocolData.version.value;
            }
        }

        /// <summary>
        /// Gets the current productname
        /// </summary>
        [DataRef("system.productName", "Name of the running GalbeRia-AR product")]
        public string ProductName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Read live from ObdeTro.ProtocolData on every access, the same as
                // SystemVersion.
                return ObdeTro.ProtocolData.productName;
            }
        }

        /// <summary>
        /// Gets the product folder
        /// </summary>
        [DataRef("system.productFolder", "GalbeRia system folder")]
        public string ProductFolder {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Returns the app domain's base directory, not the process's current working
                // directory, so changing Environment.CurrentDirectory does not alter this value.
                return AppDomain.CurrentDomain.BaseDirectory;
            }
        }

        public bool Evaluate(SimulatorPlatform platform) {
            // The decision for the given platform comes entirely from the delegate for key 408,
            // which receives this object and the platform and returns the bool.
            return ((AcceptHandler)Module1.Invoke.Invoke(408))(this, platform);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Disable()
        {
            // Only clears the flag; no subsystem is touched, so callers that read isEnabled decide
            // what being disabled means.
            isEnabled = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Enable()
        {
            // Only sets the flag, and setting it again when already true has no further effect.
            isEnabled = true;
        }

        /// <summary>
        /// Both flags go to the delegate for key 409 in a single call, primary first and then
        /// secondary, so the two settings are applied together rather than one at a time.
        /// </summary>
        public void Apply(bool primary, bool secondary) {
            ((SetDualFlagsHandler)Module1.Invoke.Invoke(409))(this, primary, secondary);
        }
    }
}
