/*
 * Holds the aircraft's subsystem objects, simulator state values and settings, and exposes them as
 * properties. Most properties simply return a private field, and only code inside Aircraft can
 * replace those fields. A few properties keep no state of their own and read elsewhere on every
 * access: simulatorLink for fuel freeze, ProtocolData for version and product name, and the
 * application domain for the folder. IsRunning and OperatorNote get their objects from
 * Module1.Invoke by integer index and call them each time.
 */
using System;
using System.Collections.Generic;
using ObdeTro;
using BeldaLor;
using AlteLin;
using Core;

internal partial class Aircraft : AircraftController<IFlightSimulatorSession>, IQtgDataSource
{
	/// <summary>
	/// The subsystem fields are named differently from their types. Each one backs the property
	/// below that has the same type, so go by the type, not the field name, when tracing which
	/// object a property returns.
	/// </summary>
	private ElectricalSystem2 modeSelector;
	private EngineSystem panelLights;
	private HydraulicsSystem autoPilotState;
	private OilSystem throttleState;
	private OverheadLightsPanel flapLever;
	private HeatingSystem gearLever;
	private WarningIndicators speedBrake;
	private EngineModeSystem engineMode;
	private FuelSystem fuelPanel;
	private RadioSystem radioPanel;
	private NavigationPanel navDisplay;
	private FireSystem transponderPanel;
	private MipPanel weatherRadar;
	private GpwsSystem maintenanceLog;
	private TcasProcessor cabinPressure;
	private TransponderPanel hydraulicState;
	private FlightControls electricalState;
	private AcarsClient2 iceProtection;
	private ExteriorLightingSystem externalLights;
	private WeatherRadar brakeState;
	private AutoFlightModule apuState;
	private AutolandConfiguration failureFlags;
	private AuralWarningManager warningState;
	/// <summary>
	/// Because the ChecklistItems setter is public, callers can swap in a whole new array. The
	/// reference is stored as given, so a caller still holding the array can later change the
	/// entries this class sees.
	/// </summary>
	private string[] checklistItems;
	private string pfdWarningMessage;
	private bool internalFlagA;
	private bool internalFlagB;
	public AcarsClient Diagnostics;
	private bool internalFlagC;
	private bool internalFlagD;
	public Dictionary<RadioIDEnum, ParentSystem> RadioInfos;
	public bool[] SeatOccupancyFlags;
	private DateTime lastUpdate;
	private int[] thresholds;
	private NetworkElement moderateIcingWarning;
	private NetworkElement severeIcingWarning;
	private NetworkElement quickIcingWarning;
	public bool Flagged;
	public BeldaLor.Weight?[] Quantities;
	public bool[] EnabledFlags;
	public const int PrimaryCode = 79015;
	public const int SecondaryCode = 62731;
	public const int DefaultInterval = 3000;
	private string pendingText;
	private byte modeByte;
	private double previousValue;
	private double currentValue;
	private DateTime lastCheck;
	private DateTime lastRefresh;
	private DateTime[] timestamps;
	private bool suspended;
	private string title;
	private string subtitle;
	private int altitude;
	private int heading;
	private int speed;
	private int verticalSpeed;
	private int bank;
	private int pitch;
	private double latitude;
	private double longitude;
	private bool onGround;
	private bool pilotGuidanceEnabled;
	private double pilotPitchInput;
	private double pilotRollInput;
	private double pilotYawInput;
	private string repositionName;
	private bool weatherCleared;
	private bool tqInputsDisabled;
	private bool repositionApplied;

	/// <summary>
	/// The new keyword hides the base Instance, and the getter casts the shared controller to
	/// Aircraft. If the base holds a controller of another type, the cast throws
	/// InvalidCastException; if it holds null, this returns null.
	/// </summary>
	public static new Aircraft Instance
	{
		get
		{
			return (Aircraft)AircraftController<IFlightSimulatorSession>.Instance;
		}
	}

	public ElectricalSystem2 ActiveMode
	{
		get { return modeSelector; }
		// This private setter, like the others in the class, means only members of Aircraft can
		// replace the subsystem after it is set.
		private set { modeSelector = value; }
	}

	public EngineSystem Engines
	{
		get { return panelLights; }
		private set { panelLights = value; }
	}

	public HydraulicsSystem AutoPilotState
	{
		get { return autoPilotState; }
		private set { autoPilotState = value; }
	}

	public OilSystem ThrottleState
	{
		get { return throttleState; }
		private set { throttleState = value; }
	}

	public OverheadLightsPanel OverheadLights
	{
		get { return flapLever; }
		private set { flapLever = value; }
	}

	public HeatingSystem GearLever
	{
		get { return gearLever; }
		private set { gearLever = value; }
	}

	public WarningIndicators SpeedBrake
	{
		get { return speedBrake; }
		private set { speedBrake = value; }
	}

	public EngineModeSystem EngineMode
	{
		get { return engineMode; }
		private set { engineMode = value; }
	}

	public FuelSystem FuelPanel
	{
		get { return fuelPanel; }
		private set { fuelPanel = value; }
	}

	public RadioSystem RadioPanel
	{
		get { return radioPanel; }
		private set { radioPanel = value; }
	}

	public NavigationPanel NavDisplay
	{
		get { return navDisplay; }
		private set { navDisplay = value; }
	}

	public FireSystem TransponderPanel
	{
		get { return transponderPanel; }
		private set { transponderPanel = value; }
	}

	public MipPanel WeatherRadar
	{
		get { return weatherRadar; }
		private set { weatherRadar = value; }
	}

	public GpwsSystem MaintenanceLog
	{
		get { return maintenanceLog; }
		private set { maintenanceLog = value; }
	}

	public TcasProcessor CabinPressure
	{
		get { return cabinPressure; }
		private set { cabinPressure = value; }
	}

	public TransponderPanel HydraulicState
	{
		get { return hydraulicState; }
		private set { hydraulicState = value; }
	}

	public FlightControls ElectricalState
	{
		get { return electricalState; }
		private set { electricalState = value; }
	}

	public AcarsClient2 IceProtection
	{
		get { return iceProtection; }
		private set { iceProtection = value; }
	}

	public ExteriorLightingSystem ExternalLights
	{
		get { return externalLights; }
		private set { externalLights = value; }
	}

	public WeatherRadar BrakeState
	{
		get { return brakeState; }
		private set { brakeState = value; }
	}

	public AutoFlightModule ApuState
	{
		get { return apuState; }
		private set { apuState = value; }
	}

	public AutolandConfiguration Autoland
	{
		get { return failureFlags; }
		private set { failureFlags = value; }
	}

	public AuralWarningManager WarningState
	{
		get { return warningState; }
		private set { warningState = value; }
	}

	public string[] ChecklistItems
	{
		get { return checklistItems; }
		set { checklistItems = value; }
	}

	/// <summary>
	/// PropertyMeta pairs this property with a key and a description. The getter and setter only
	/// store and return the string.
	/// </summary>
	[PropertyMeta("DEU.PFDWarning", "Shows custom message on PFD")]
	public string PfdWarningMessage
	{
		get { return pfdWarningMessage; }
		set { pfdWarningMessage = value; }
	}

	/// <summary>
	/// Each read gets an object from Module1.Invoke for a fixed index, casts it to ReadFlag and
	/// calls it. Nothing is cached, so every access repeats the lookup and the cast, and a cast
	/// failure throws.
	/// </summary>
	public static bool IsRunning
	{
		get
		{
			return ((ReadFlag)Module1.Invoke.Invoke(433)).Invoke();
		}
	}

	/// <summary>
	/// OperatorNote keeps no field in this class. Reading and writing use different indices, cast
	/// to GetLabel and SetName, and both pass this instance, so the stored value lives wherever
	/// those delegates put it.
	/// </summary>
	public string OperatorNote
	{
		get
		{
			return ((GetLabel)Module1.Invoke.Invoke(434)).Invoke(this);
		}
		set
		{
			((SetName)Module1.Invoke.Invoke(435)).Invoke(this, value);
		}
	}

	/// <summary>
	/// FuelFreeze forwards straight to simulatorLink in both directions, so a read returns whatever
	/// simulatorLink currently holds, not a value cached here.
	/// </summary>
	[PropertyMeta("simulator.fuelFreeze", "Control for enabling fuel freeze")]
	public bool FuelFreeze
	{
		get
		{
			return simulatorLink.FuelFreeze;
		}
		set
		{
			simulatorLink.FuelFreeze = value;
		}
	}

	/// <summary>
	/// SystemVersion is read through ProtocolData.version each time, so it throws if version is
	/// null.
	/// </summary>
	[PropertyMeta("system.version", "Full version string of the Zenrevio system instance")]
	public string SystemVersion
	{
		get
		{
			return ProtocolData.version.FullVersion;
		}
	}

	[PropertyMeta("system.productName", "Name of the running GalbeRia-AR product")]
	public string ProductName
	{
		get
		{
			return ProtocolData.ProductName;
		}
	}

	/// <summary>
	/// ProductFolder is the base directory of the current application domain, worked out at
	/// runtime, not a stored setting.
	/// </summary>
	[PropertyMeta("system.productFolder", "GalbeRia system folder")]
	public string ProductFolder
	{
		get
		{
			return AppDomain.CurrentDomain.BaseDirectory;
		}
	}
}
