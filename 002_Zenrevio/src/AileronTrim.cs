/*
 * Sets up the aileron trim unit. A three-position switch drives a shared callback object, and a
 * gauge shows the trim. When failures are enabled, it also adds an actuator failure and a numeric
 * trim readout. Values written to the trim go straight to the default session host.
 */
using ObdeTro;
using System.Runtime;
using AlteLin;

internal partial class AileronTrim : ControlBase
{

    /// <summary>
    /// Symmetric bounds of -57 and 57 go to the base constructor.
    /// </summary>
    public AileronTrim(string name, Element power) : base(name, power, -57, 57)
    {
        SmoothingFactor = 2d;
        DeadbandLimit = 0.16;
        // The order of the state names fixes each switch position's index: Center, then Left, then
        // Right.
        TrimPosition = new MultiStateSwitch("Aileron trim", EntityResolver.ToEntityId(GlobalEntityEnum.S_AILERON_TRIM), PanelCategory.FlightControls, new MultiStateSwitch.StateChangedHandler(TrimCallbacks.Instance.SetTrim), new string[]
        {
            "Center",
            "Left",
            "Right"
        });
        // Without this flag, ActuatorFault stays unset and there is no degrees readout.
        if (AircraftOptions.FeatureFlags.FailuresEnabled)
        {
            this.ActuatorFault = new NetworkElement("Aileron Trim Actuator fail", EntityResolver.ToEntityId(GlobalEntityEnum.F_AILERON_TRIM_ACTUATOR), new CyvoTor.ATA(new short[] { 27 }), "Aileron Trim Actuator failure.", "Aileron Trim", "Actuator", new Interop.GenerationMode[0]);
            new NumericalField("Aileron trim value (degrees)", EntityResolver.ToEntityId(GlobalEntityEnum.N_AILERON_TRIM_DEGREES), PanelCategory.FlightControls, new NumericalField.BaseFactorGetter(this.ReadTrimDegrees), 0d);
        }
        // The gauge reads trim from the global Aircraft.Instance, not from a constructor argument,
        // and flips its sign. A trim of 2.5 shows as "-2.5 degrees".
        new GaugeElement("Aileron trim gauge", PanelCategory.Gauges, "{0:0.0} degrees", () => -Aircraft.Instance.GetAileronTrim(), new int[]
        {
            -1,
            0,
            1
        });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void ApplyValue(double value)
    {
        McpSessionHost.DefaultInstance.SetFirstDoubleValue(value);
    }

    private sealed partial class TrimCallbacks
    {
        /// <summary>
        /// A single instance is shared, so every trim switch reaches the same SetTrim handler.
        /// </summary>
        public static readonly TrimCallbacks Instance = new TrimCallbacks();
    }
}
