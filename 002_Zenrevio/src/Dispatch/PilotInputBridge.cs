/*
 * Holds one object per aircraft subsystem state, such as air data, navigation, fuel and engines,
 * and exposes each through a public getter with a private setter, so other code can read these
 * objects but only this class can replace them. Callers reach the object through the static
 * Instance property, which casts the base class's shared instance to this type. A few properties
 * carry a DataRef attribute that pairs a dotted key with a description. Two of these store values
 * in fields of this class, FuelFreeze forwards to the static SimulatorControl, and the version and
 * product-name entries are read-only views of ObdeTro.ProtocolData.
 */
namespace Dispatch {
    internal partial class PilotInputBridge : SimulatorDataBase<EngineDataProvider>, IPanelSource {
        /// <summary>
        /// The private fields from here down to wind each back one public property further down.
        /// The setters are private, so a reference held by a caller stays valid until this class
        /// itself assigns a new object.
        /// </summary>
        private AirDataSource airData;

        private NavigationSource navigation;

        private AutopilotState autopilot;

        private ThrustState thrust;

        private FuelState fuel;

        private WeatherState weather;

        private EngineState engine;

        /// <summary>
        /// The field is named electrical but holds a LandingGearSystem, and the Electrical property
        /// returns this same object, so both names refer to one instance.
        /// </summary>
        private LandingGearSystem electrical;

        private HydraulicState hydraulic;

        private PressurizationState pressurization;

        private LightingState lighting;

        /// <summary>
        /// The field is named radio but holds a FireWarningSystem, and the Radio property returns
        /// it unchanged.
        /// </summary>
        private FireWarningSystem radio;

        private TransponderState transponder;

        private GearState gear;

        private FlapState flap;

        private SpoilerState spoiler;

        private BrakeState brake;

        private CockpitDisplayState cockpitDisplay;

        private NavigationDisplayState navigationDisplay;

        private FlightControlState flightControl;

        private SimulatorClock clock;

        private WindModel wind;

        /// <summary>
        /// Backs StatusLabels. That property has a public setter, so other code can replace the
        /// whole array, not only its elements.
        /// </summary>
        private string[] statusLabels;

        private string pfdWarning;

        private bool IsConnected;

        private bool IsInitialized;

        /// <summary>
        /// A public field that other code can read or reassign directly, with no accessor in
        /// between.
        /// </summary>
        public AcarsSettings simulatorLink;

        private bool IsAutopilotOn;

        private bool IsReady;

        /// <summary>
        /// Radio channel settings keyed by BeldaLor.RadioIDEnum. Because it is a Dictionary, each
        /// key holds at most one RadioChannel, and reading a key that is not present throws
        /// KeyNotFoundException.
        /// </summary>
        public System.Collections.Generic.Dictionary<BeldaLor.RadioIDEnum, RadioChannel> RadioSettings;

        /// <summary>
        /// Public array fields such as this one can be reassigned by any caller, and their elements
        /// can be changed in place.
        /// </summary>
        public bool[] SwitchStates;

        private System.DateTime lastUpdateTime;

        private int[] stateCodes;

        /// <summary>
        /// A compile-time constant of 5. Because it is private, only code inside this class can
        /// refer to it.
        /// </summary>
        private const int RetryLimit = 5;

        private LookupResult PendingEvent;

        private LookupResult ActiveEvent;

        /// <summary>
        /// Nullable, so a requested phase can be told apart from no request by checking HasValue,
        /// rather than by comparing against a default InterpolationSample.
        /// </summary>
        private System.Nullable<InterpolationSample> requestedPhase;

        private bool IsPhaseLocked;

        private InterpolationSample CurrentPhase;

        private double icingFactor;

        public bool IsOverrideActive;

        /// <summary>
        /// Each slot is a nullable InterpolationSample, so every entry can be set on its own or
        /// left empty (null).
        /// </summary>
        public System.Nullable<InterpolationSample>[] phaseOverrides;

        public bool[] EnabledFlags;

        /// <summary>
        /// Public const values are copied into every assembly that uses them at compile time, so
        /// changing ConfigCodeA or ConfigCodeB only reaches other assemblies after they are
        /// recompiled.
        /// </summary>
        public const int ConfigCodeA = 79015;

        public const int ConfigCodeB = 62731;

        /// <summary>
        /// 3000 milliseconds is 3 seconds. It is a public const, so code outside this class sees
        /// the same fixed value.
        /// </summary>
        public const int DelayMilliseconds = 3000;

        private string StatusText;

        private byte statusByte;

        private double smoothedAltitude;

        private double smoothedSpeed;

        private System.DateTime startTime;

        private System.DateTime EndTime;

        private System.DateTime[] timestamps;

        private bool IsPaused;

        private string SessionLabel;

        private string ScenarioName;

        private int RetryCount;

        private int attemptCount;

        private int Priority;

        private int WarningLevel;

        private int levelIndex;

        private int ErrorCode;

        private double CabinTemperature;

        private double OutsideTemperature;

        private bool IsDoorOpen;

        private bool isHatchOpen;

        private double previousFuelQuantity;

        private double FuelQuantity;

        private double targetFuelQuantity;

        private string lastMessage;

        private bool IsGearDown;

        private bool IsFlapExtended;

        private bool isSpoilerArmed;

        /// <summary>
        /// Returns the base class's static Instance cast to PilotInputBridge. If no instance is
        /// set, the result is null. If the stored instance is some other SimulatorDataBase
        /// subclass, the cast throws InvalidCastException.
        /// </summary>
        public static PilotInputBridge Instance {
            // NoInlining stops the JIT from inlining this accessor, so each read is a real method
            // call with its own stack frame. Every property accessor in this class carries the
            // same attribute.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => (PilotInputBridge)SimulatorDataBase.Instance;
        }

        /// <summary>
        /// Every subsystem property from here to Wind follows one pattern: the getter returns the
        /// stored reference and the private setter overwrites it. Neither checks for null or copies
        /// the object, so callers share the same instance.
        /// </summary>
        public AirDataSource AirData {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => airData;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => airData = value;
        }

        public NavigationSource Navigation {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => navigation;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => navigation = value;
        }

        public AutopilotState Autopilot {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => autopilot;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => autopilot = value;
        }

        public ThrustState Thrust {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => thrust;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => thrust = value;
        }

        public FuelState Fuel {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => fuel;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => fuel = value;
        }

        public WeatherState Weather {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => weather;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => weather = value;
        }

        public EngineState Engine {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => engine;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => engine = value;
        }

        /// <summary>
        /// Returns the LandingGearSystem held in the electrical field, so the property name and its
        /// type differ.
        /// </summary>
        public LandingGearSystem Electrical {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => electrical;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => electrical = value;
        }

        public HydraulicState Hydraulic {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => hydraulic;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => hydraulic = value;
        }

        public PressurizationState Pressurization {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => pressurization;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => pressurization = value;
        }

        public LightingState Lighting {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => lighting;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => lighting = value;
        }

        /// <summary>
        /// Returns the FireWarningSystem held in the radio field, so the property name and its type
        /// differ.
        /// </summary>
        public FireWarningSystem Radio {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => radio;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => radio = value;
        }

        public TransponderState Transponder {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => transponder;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => transponder = value;
        }

        public GearState Gear {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => gear;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => gear = value;
        }

        public FlapState Flap {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => flap;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => flap = value;
        }

        public SpoilerState Spoiler {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => spoiler;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => spoiler = value;
        }

        public BrakeState Brake {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => brake;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => brake = value;
        }

        public CockpitDisplayState CockpitDisplay {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => cockpitDisplay;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => cockpitDisplay = value;
        }

        public NavigationDisplayState NavigationDisplay {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => navigationDisplay;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => navigationDisplay = value;
        }

        public FlightControlState FlightControl {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => flightControl;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => flightControl = value;
        }

        public SimulatorClock Clock {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => clock;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => clock = value;
        }

        public WindModel Wind {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => wind;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => wind = value;
        }

        /// <summary>
        /// Unlike the subsystem properties, this setter is public. Assigning a new array swaps the
        /// reference without copying it, so a caller who keeps the array it passed in can still
        /// change what the getter returns.
        /// </summary>
        public string[] StatusLabels {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => statusLabels;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => statusLabels = value;
        }

        /// <summary>
        /// Published under the key "DEU.PFDWarning". The setter stores any string without checks,
        /// including null and empty strings.
        /// </summary>
        [DataRef("DEU.PFDWarning", "Shows custom message on PFD")]
        public string PfdWarning {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => pfdWarning;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => pfdWarning = value;
        }

        /// <summary>
        /// The setter stores the value unchanged and does not clamp it. A value of 1.5 is kept as
        /// 1.5, so staying within 0 to 1 as the description states is up to the caller.
        /// </summary>
        [DataRef("environment.icing", "Icing factor between 0 and 1")]
        public double IcingFactor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => icingFactor;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => icingFactor = value;
        }

        /// <summary>
        /// Has no backing field of its own: both accessors read and write the static
        /// SimulatorControl.FuelFreeze. A change made through here is therefore seen by every other
        /// reader of SimulatorControl, and the reverse is also true.
        /// </summary>
        [DataRef("simulator.fuelFreeze", "Control for enabling fuel freeze")]
        public bool FuelFreeze {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => SimulatorControl.FuelFreeze;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => SimulatorControl.FuelFreeze = value;
        }

        /// <summary>
        /// Getter only, so the DataRef entry is read-only. Each read returns the full version text
        /// from ObdeTro.ProtocolData at that moment.
        /// </summary>
        [DataRef("system.version", "Full version string of the Zenrevio system instance")]
        public string SystemVersion {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => ObdeTro.ProtocolData.version.FullText;
        }

        /// <summary>
        /// Getter only. Each read returns ObdeTro.ProtocolData.ProductName as it is at that moment.
        /// </summary>
        [DataRef("system.productName", "Name of the running GalbeRia-AR product")]
        public string ProductName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => ObdeTro.ProtocolData.ProductName;
        }
    }
}
