/*
 * Holds the data model for a set of simulator controls: ControlLever tracks an index, a range and
 * labelled positions for one input, and SimulatorSettings bundles display, input, network and
 * tuning values with a fixed set of named levers. The settings constructor puts each lever into a
 * string-keyed dictionary and seeds two levers with a centre position, so a lookup by key reaches
 * the same instance that is exposed as a public field. ControlLever's parameterless overloads
 * delegate to overloads that take an index or a string, passing the current index or a null
 * string.
 */
using AlteLin;
public partial class ControlLever {

    internal bool isEngaged;

    internal int minimum;

    internal int maximum;

    internal int currentIndex;

    private double currentValue;

    /// <summary>
    /// Static, so one flag is shared by every ControlLever rather than kept per lever.
    /// </summary>
    private static bool isInitialized;

    public delegate void ChangedHandler();
    public event ValueChangedHandler ValueChanged;
    public delegate void ValueChangedHandler(int newValue);
    public event ChangedHandler Changed;

    public double Value
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return currentValue;
        }
    }

    /// <summary>
    /// Uses the default string comparer, so lookups by label key are case-sensitive.
    /// </summary>
    internal System.Collections.Generic.Dictionary<string, LeverPosition> positions = new System.Collections.Generic.Dictionary<string, LeverPosition>();

    /// <summary>
    /// Leaves minimum and maximum at 0; a lever that needs a span is built with the two-argument
    /// constructor.
    /// </summary>
    public ControlLever()
    {
    }

    public ControlLever(int minimum, int maximum)
    {
        this.maximum = maximum;
        this.minimum = minimum;
    }

    internal int CurrentOffset
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // Computed from currentIndex on each read rather than cached, so it follows any change
            // of the index.
            return GetOffset(currentIndex);
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public System.Nullable<LeverPosition> GetPosition()
    {
        return GetPosition(currentIndex);
    }
    public static bool IsInitialized
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return isInitialized;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            isInitialized = value;
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public System.Xml.Linq.XElement ToXml()
    {
        // The cast selects the string overload and passes null to it.
        return ToXml((string)null);
    }

    /// <summary>
    /// A value type, so a LeverPosition read from the dictionary or returned by GetPosition is a
    /// copy; changing its fields does not alter the stored entry.
    /// </summary>
    public struct LeverPosition
    {
        public int Input;
        public int Output;
        public int Margin;
        public string Label;
        public bool Locked;

        public LeverPosition(System.Xml.Linq.XElement element)
        {
            // The input, output and label attributes are required: XElement.Attribute returns null
            // when an attribute is absent, so reading Value then throws, and int.Parse throws on
            // text that is not an integer.
            Input = int.Parse(element.Attribute("input").Value);
            Output = int.Parse(element.Attribute("output").Value);
            Label = element.Attribute("label").Value;
            // Margin is optional: an element with input="5" output="9" label="Up" and no margin
            // attribute yields Margin 0.
            Margin = 0;
            if (element.Attribute("margin") != null)
            {
                Margin = int.Parse(element.Attribute("margin").Value);
            }
            // XML input never sets Locked; a position built from an element is always unlocked.
            Locked = false;
        }
        /// <summary>
        /// The shorter overloads chain to the five-argument constructor, filling in Locked as false
        /// and Margin as 0 when they are not given; for example (0, 0, "Center", true) becomes
        /// locked with Margin 0.
        /// </summary>
        public LeverPosition(int input, int output, string label)
            : this(input, output, label, false)
        {
        }
        public LeverPosition(int input, int output, string label, int margin)
            : this(input, output, label, false, margin)
        {
        }
        public LeverPosition(int input, int output, string label, bool locked)
            : this(input, output, label, locked, 0)
        {
        }
        public LeverPosition(int input, int output, string label, bool locked, int margin)
        {
            Input = input;
            Output = output;
            Label = label;
            Margin = margin;
            Locked = locked;
        }
    }
}


/// <summary>
/// Fields without initialisers keep language defaults (false, 0, null); the initialised ones set
/// network, resolution, limit and sensitivity defaults.
/// </summary>
public class SimulatorSettings {

    public bool EnableAutopilot;
    public int PollIntervalMs;
    public string Title;
    public string Description;
    public int Revision;
    public bool IsDebugMode;
    public string LogPath;
    public bool ShowGauges;
    public bool ShowWarnings;
    public bool ShowTooltips;
    public string UnitSystem;
    public int MaxFramesPerSecond;
    public string AircraftName;
    public int InitialAltitude;
    public bool IsPaused;
    public bool IsRecording;
    public bool IsReplaying;
    public bool AllowReset;
    public bool HasStarted;
    public bool IsFrozen;
    public string ProfileName;
    public int WindowWidth;
    public int WindowHeight;
    public bool ShowBorder;
    public bool EnableSound;
    public bool MuteSound;
    public bool UseFullscreen;
    public bool VerticalSync;
    public bool ShowCockpit;
    public bool ShowMap;
    public bool ShowFps;
    public int ScreenIndex;
    public System.Nullable<System.Drawing.Rectangle> WindowBounds;
    public bool IsMaximized;
    public bool IsMinimized;
    public System.Nullable<System.Drawing.Rectangle> ViewportBounds;
    public System.Nullable<System.Drawing.Rectangle> ClipBounds;
    public string CameraName;
    public bool EnableController;
    public string ControllerName;
    public int AxisDeadzone;
    public int AxisSensitivity;
    public int BufferSize;
    public int SampleRate;
    public string InputDevice;
    public string OutputDevice;
    public string DataFormat;
    public int ThrottleMin;
    public int ThrottleMax;
    public int ElevatorMin;
    public int ElevatorMax;
    public int AileronMin;
    public int AileronMax;
    public string ReplayFileName;
    public string RecordFileName;
    public string ScenarioName;
    public int StartFrame;
    public int EndFrame;

    public string ServerHost = "127.0.0.1";

    public int ServerPort = 8082;

    public int ConnectTimeout = 40;

    public bool AutoConnect = true;

    public ControlLever TrimIndicator = new ControlLever();

    public ControlLever Flaps = new ControlLever();

    public ControlLever Throttle1 = new ControlLever();

    public ControlLever Throttle2 = new ControlLever();

    public ControlLever Spoiler = new ControlLever();

    public ControlLever Reverser1 = new ControlLever();

    public ControlLever Reverser2 = new ControlLever();

    /// <summary>
    /// These three levers get a span of -65535 to 65535, unlike the other levers, which are built
    /// with minimum and maximum of 0.
    /// </summary>
    public ControlLever LiftPitch = new ControlLever(-65535, 65535);

    public ControlLever LiftRoll = new ControlLever(-65535, 65535);

    public ControlLever LiftRudder = new ControlLever(-65535, 65535);

    /// <summary>
    /// Yoke is never added to the levers dictionary, so it cannot be reached by key.
    /// </summary>
    public ControlLever Yoke = new ControlLever();

    /// <summary>
    /// Maps the keys set in the constructor to the same lever objects held in the public fields.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, ControlLever> levers = new System.Collections.Generic.Dictionary<string, ControlLever>();

    /// <summary>
    /// Arrays are reference types, so writing to an element changes the range seen through every
    /// reference to the array.
    /// </summary>
    public int[] FlapRange = new int[] { 0, 1000 };

    public int[] ThrottleRange = new int[] { 0, 1000 };

    public int[] SpoilerRange = new int[] { 0, 1000 };

    public int FlapResolution = 100;

    public int ThrottleResolution = 100;

    public int SpoilerResolution = 100;

    public int ReverserResolution = 100;

    public float ZoomFactor = 2.7f;

    public bool UseMetricUnits = true;

    public int ThrottleStep = 30;

    public int SpoilerStep = 30;

    public bool SnapToDetents = true;

    public int RudderMinAngle = -45;

    public int RudderMaxAngle = 45;

    public int AileronMinAngle = -45;

    public int AileronMaxAngle = 45;

    public int ElevatorMinAngle = -45;

    public int ElevatorMaxAngle = 45;

    public int ThrottleLimit = 50;

    public int SpoilerLimit = 50;

    public int ReverserLimit = 50;

    public int EngineCount = 6;

    public int PitchSensitivity = 20;

    public int RollSensitivity = 20;

    public int YawSensitivity = 30;

    public int PitchGain = 1;

    public int RollRate = 30;

    public int RollGain = 1;

    public int YawRate = 30;

    public int YawGain = 1;

    public int PitchPrecision = 2;

    public int RollPrecision = 2;

    public int YawPrecision = 2;

    /// <summary>
    /// Private, so code outside this class cannot create settings with new.
    /// </summary>
    private SimulatorSettings()
    {
        // Only Flaps starts engaged; every other lever keeps isEngaged false.
        Flaps.isEngaged = true;
        // Keys mix camelCase names with a CL prefix, and lookups must match these exact spellings.
        levers["flaps"] = Flaps;
        levers["throttle1"] = Throttle1;
        levers["throttle2"] = Throttle2;
        levers["spoiler"] = Spoiler;
        levers["reverser1"] = Reverser1;
        levers["reverser2"] = Reverser2;
        levers["trimIndicator"] = TrimIndicator;
        levers["CLPitch"] = LiftPitch;
        levers["CLRoll"] = LiftRoll;
        levers["CLRudder"] = LiftRudder;
        // Both of these levers get a Center position that maps input 0 to output 0; the roll
        // position is locked while the pitch one is not, and LiftRudder gets no position.
        LiftPitch.AddPosition(new ControlLever.LeverPosition(0, 0, "Center"));
        LiftRoll.AddPosition(new ControlLever.LeverPosition(0, 0, "Center", true));
    }
}
