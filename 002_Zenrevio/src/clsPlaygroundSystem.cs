/*
 * Keeps the commanded setpoints of a simulated axis, plus parameter, output and input tables and a
 * set of axis status flags. Every new AxisDriver overwrites the static Instance, so Instance
 * points to the most recently built one. The commanded position, velocity, torque and force are
 * nullable and start as null. Only code inside the class can assign them. The three dictionaries
 * start empty and are handed out only as ElementQuery sequences through EnumerateEntries.
 * AxisStatus turns each named axis state into a read-only bool by passing its label to HasState.
 */
using System.Collections.Generic;
using AlteLin;

public partial class AxisDriver : SimulatorModule
{
    /// <summary>
    /// If two drivers are constructed, this holds only the second, and the first is no longer
    /// reachable through it.
    /// </summary>
    public static AxisDriver Instance;

    private double? commandedPosition;

    public double? CommandedPosition
    {
        get { return commandedPosition; }
        private set
        {
            commandedPosition = value;
        }
    }

    private double? commandedVelocity;


    public double? CommandedVelocity
    {
        get { return commandedVelocity; }
        private set
        {
            commandedVelocity = value;
        }
    }

    private double? commandedTorque;

    public double? CommandedTorque
    {
        get { return commandedTorque; }
        private set
        {
            commandedTorque = value;
        }
    }

    private double? commandedForce;
    public double? CommandedForce
    {
        get { return commandedForce; }
        private set
        {
            commandedForce = value;
        }
    }

    private bool initialized = false;

    public MultiStateSwitch Config;

    /// <summary>
    /// Readonly fixes only the dictionary references, so the contents can still change while the
    /// objects stay the same.
    /// </summary>
    private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
    private readonly Dictionary<string, object> outputs = new Dictionary<string, object>();
    private readonly Dictionary<string, object> inputs = new Dictionary<string, object>();

    public AxisDriver()
    {
        Instance = this;
    }

    /// <summary>
    /// Returns true unconditionally, whatever the values of initialized or Config.
    /// </summary>
    public override bool IsOnline => true;

    /// <summary>
    /// Each accessor wraps its own dictionary, so parameters, outputs and inputs are enumerated
    /// separately and never merged.
    /// </summary>
    internal IEnumerable<ElementQuery> GetParameterEntries() => EnumerateEntries(parameters);
    internal IEnumerable<ElementQuery> GetOutputEntries() => EnumerateEntries(outputs);

    internal IEnumerable<ElementQuery> GetInputEntries() => EnumerateEntries(inputs);

    public override string GetDescription() => "CrewActionLayer";

    private partial class AxisStatus
    {
        private int axisIndex;

        internal AxisStatus(int index)
        {
            axisIndex = index;
        }

        private double? externalForce;

        /// <summary>
        /// Each PropertyMeta name matches its property, and its description repeats the HasState
        /// label, so renaming a state means changing both strings together.
        /// </summary>
        [PropertyMeta("FollowingError", "Axis state Following Error")]
        public bool FollowingError => HasState("Following Error");

        [PropertyMeta("Fault", "Axis state Fault")]
        public bool Fault => HasState("Fault");

        [PropertyMeta("ReadyToSwitchOn", "Axis state Ready to switch on")]
        public bool ReadyToSwitchOn => HasState("Ready to switch on");

        [PropertyMeta("SwitchedOn", "Axis state Switched on")]
        public bool SwitchedOn => HasState("Switched on");

        [PropertyMeta("OperationEnabled", "Axis state Operation enabled")]
        public bool OperationEnabled => HasState("Operation enabled");

        [PropertyMeta("VoltageEnabled", "Axis state Voltage enabled")]
        public bool VoltageEnabled => HasState("Voltage enabled");

        [PropertyMeta("QuickStop", "Axis state Quick stop")]
        public bool QuickStop => HasState("Quick stop");

        [PropertyMeta("SwitchOnDisabled", "Axis state Switch on disabled")]
        public bool SwitchOnDisabled => HasState("Switch on disabled");

        [PropertyMeta("Warning", "Axis state Warning")]
        public bool Warning => HasState("Warning");

        [PropertyMeta("Remote", "Axis state Remote")]
        public bool Remote => HasState("Remote");

        [PropertyMeta("TargetReached", "Axis state Target reached")]
        public bool TargetReached => HasState("Target reached");

        [PropertyMeta("InternalLimitActive", "Axis state Internal limit active")]
        public bool InternalLimitActive => HasState("Internal limit active");

        [PropertyMeta("SetpointAcknowledge", "Axis state Setpoint acknowledge")]
        public bool SetpointAcknowledge => HasState("Setpoint acknowledge");
    }
}
