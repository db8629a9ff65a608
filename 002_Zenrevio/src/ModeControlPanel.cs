/*
 * Holds the state of an autopilot mode control panel that belongs to an AutopilotPanel. This state
 * covers annunciator lights, the selected speed, heading, altitude and vertical speed, the armed
 * and engaged mode flags, two EFIS units and the display toggles. It also declares events for key,
 * display value, display inhibit, switch, light and warning changes. The panel passes "MCP" to its
 * Element base and keeps the owning panel so it can query aircraft power. Most state is public or
 * internal fields that other code writes directly, and the properties only read or write backing
 * fields.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using AlteLin;

internal partial class ModeControlPanel : Element {
    /// <summary>
    /// The four annunciator flags start false and are plain fields, so setting one raises no event
    /// by itself.
    /// </summary>
    internal bool MasterCautionLit;

    internal bool MasterWarningLit;

    internal bool DisconnectLit;

    internal bool RetardLit;

    /// <summary>
    /// Set once by the constructor; IsAircraftPowered reads the aircraft's power state through it.
    /// </summary>
    private readonly AutopilotPanel Context;

    public int? SelectedRowIndex;

    internal NavLeg RotaryCBacking;

    internal NavLeg RotaryDBacking;

    internal NavLeg RotaryABacking;

    internal NavLeg RotaryBBacking;

    /// <summary>
    /// The four selected values are private and exposed only through get-only properties, so only
    /// code inside this class can change them.
    /// </summary>
    private int selectedSpeed;

    private int selectedHeading;

    private int selectedAltitude;

    private int selectedVerticalSpeed;

    internal bool IsFdOnFlag;

    internal bool IsAthrOnFlag;

    internal bool IsLocOnFlag;

    internal bool IsApOnFlag;

    /// <summary>
    /// lnavArmed and vnavArmed are reached through set-only properties, which give outside code no
    /// way to read them back.
    /// </summary>
    private bool lnavArmed;

    private bool vnavArmed;
    private bool approachArmed;

    internal bool IsAltHoldOn;

    internal bool IsVsOn;

    internal bool IsHeadingOn;

    internal bool IsVorLocOn;

    internal bool IsLevelOn;

    internal bool IsSpeedOn;

    internal bool AutothrottleEnabled;

    internal bool IsFlightDirectorEnabled;

    /// <summary>
    /// SetFlightDirectorEnabled writes this field, not IsFlightDirectorEnabled; the two flags are
    /// stored separately.
    /// </summary>
    internal bool FlightDirectorEnabled;

    private int fmaMode;

    public event KeyStateHandler KeyStateChanged;

    public event DisplayValueHandler DisplayValueChanged;

    public event DisplayInhibitHandler DisplayInhibitChanged;

    public event SwitchStateHandler SwitchStateChanged;

    public event LightStateHandler LightStateChanged;

    public event WarningStateHandler WarningStateChanged;

    public event DualWarningHandler DualWarningChanged;

    /// <summary>
    /// Computed by EfisState in millibars on every read; the panel stores no copy.
    /// </summary>
    public double EffectiveQnh {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return EfisState.effectiveQNHMillibar(); }
    }

    /// <summary>
    /// Returns the backing array itself, so a caller that writes an element changes the panel's own
    /// bands.
    /// </summary>
    internal float[] SpeedBands {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return speedBands; }
    }

    internal NavLeg RotaryA {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return RotaryABacking; }
    }

    internal NavLeg RotaryB {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return RotaryBBacking; }
    }

    internal NavLeg RotaryC {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return RotaryCBacking; }
    }

    internal NavLeg RotaryD {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return RotaryDBacking; }
    }

    internal bool LnavArmed { [MethodImpl(MethodImplOptions.NoInlining)]set { lnavArmed = value; } }

    internal bool VnavArmed { [MethodImpl(MethodImplOptions.NoInlining)]set { vnavArmed = value; } }

    internal bool ApproachArmed {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return approachArmed; }
    }

    public int SelectedAltitude { [MethodImpl(MethodImplOptions.NoInlining)]get { return selectedAltitude; } }

    public int SelectedVerticalSpeed { [MethodImpl(MethodImplOptions.NoInlining)]get { return selectedVerticalSpeed; } }

    public int SelectedSpeed { [MethodImpl(MethodImplOptions.NoInlining)]get { return selectedSpeed; } }

    public int SelectedHeading { [MethodImpl(MethodImplOptions.NoInlining)]get { return selectedHeading; } }

    public int TransitionAltitude { [MethodImpl(MethodImplOptions.NoInlining)]get { return transitionAltitude; } }

    public int SpeedLimit {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return speedLimit; }
    }

    public int CourseStep {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return courseStep; }
    }
    /// <summary>
    /// Two units at indexes 0 and 1; the constructor writes selector slots 0 and 1 of each, so each
    /// unit needs at least two slots.
    /// </summary>
    internal ObdeTro.EFIS[] EfisUnits = new ObdeTro.EFIS[] { new ObdeTro.EFIS(), new ObdeTro.EFIS() };
    private int activeSide = 1;
    private float[] speedBands = new float[] { 120, 340, 340 };
    private int speedLimit = 100;
    private int transitionAltitude = 10000;
    private int courseStep = 25;
    public int NavigationMode = 1;
    internal bool ShowWeather = true;
    internal bool ShowMinimums = true;
    internal bool ShowTraffic = true;
    internal bool ShowTerrain = true;
    /// <summary>
    /// Both maps start empty, and reading a key that was never added through the indexer throws
    /// KeyNotFoundException.
    /// </summary>
    private Dictionary<AutopilotMode, bool> modeStates = new Dictionary<AutopilotMode, bool>();
    private Dictionary<DisplayId, bool> displayStates = new Dictionary<DisplayId, bool>();
    private bool pendingUpdate = true;

    /// <summary>
    /// After storing the owning panel, both selector slots of both EFIS units are set to VOR, so
    /// all four selectors start in the same mode.
    /// </summary>
    internal ModeControlPanel(AutopilotPanel panel) : base("MCP") {
      Context = panel;
      EfisUnits[0].efisSelectors[0] = ObdeTro.EFIS.EfisSelectorEnum.VOR;
      EfisUnits[0].efisSelectors[1] = ObdeTro.EFIS.EfisSelectorEnum.VOR;
      EfisUnits[1].efisSelectors[0] = ObdeTro.EFIS.EfisSelectorEnum.VOR;
      EfisUnits[1].efisSelectors[1] = ObdeTro.EFIS.EfisSelectorEnum.VOR;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsAircraftPowered() {
      return Context.Aircraft.IsPowered();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void SetAutothrottleEnabled(bool enabled) { AutothrottleEnabled = enabled; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void SetFlightDirectorEnabled(bool enabled) { FlightDirectorEnabled = enabled; }

    public delegate void DualWarningHandler(bool warningA, bool warningB);

    public delegate void WarningStateHandler(bool status);

    public delegate void SwitchStateHandler(bool status);

    /// <summary>
    /// Subscribers receive the affected display, whether it is inhibited, and an integer value for
    /// that change.
    /// </summary>
    public delegate void DisplayInhibitHandler(DisplayId display, bool inhibit, int value);

    /// <summary>
    /// Each member is numbered explicitly from 0 to 16, so its integer value does not change if
    /// members are reordered.
    /// </summary>
    internal enum ControlId {
      Fpv = 0,
      Meters = 1,
      Wxr = 2,
      Stations = 3,
      Waypoints = 4,
      Airports = 5,
      Data = 6,
      Pos = 7,
      Terrain = 8,
      Zoom = 9,
      Std = 10,
      BaroInch = 11,
      BaroHPA = 12,
      MinimumsRadio = 13,
      MinimumsBaro = 14,
      MinimumsReset = 15,
      Traffic = 16,
    }

    public delegate void KeyStateHandler(AutopilotMode key, bool state);

    /// <summary>
    /// Identifies the six numeric windows that DisplayValueHandler and DisplayInhibitHandler refer
    /// to.
    /// </summary>
    internal enum DisplayId {
      Vs = 0,
      Alt = 1,
      SPEED = 2,
      COURSE1 = 3,
      COURSE2 = 4,
      HEADING = 5,
    }

    public delegate void DisplayValueHandler(DisplayId display, int value);

    /// <summary>
    /// Each member is numbered explicitly from 0 to 24, and KeyStateHandler passes one of them
    /// together with its new on or off state.
    /// </summary>
    internal enum AutopilotMode {
      CMD1 = 0,
      CMD2 = 1,
      VERTICALSPEED = 2,
      ALTHOLD = 3,
      HEADINGSEL = 4,
      N1 = 5,
      SPEED = 6,
      LVLCHANGE = 7,
      VORLOC = 8,
      APPROACH = 9,
      Fd1 = 10,
      Fd2 = 11,
      At = 12,
      DISENGAGE = 13,
      Co = 14,
      Cws1 = 15,
      Cws2 = 16,
      Lnav = 17,
      Vnav = 18,
      ATDISENGAGE = 19,
      TOGA = 20,
      FccMa1 = 21,
      FccMa2 = 22,
      SPEEDINTERVENTION = 23,
      ALTINTERVENTION = 24,
    }

    public delegate void LightStateHandler(bool status);
}
