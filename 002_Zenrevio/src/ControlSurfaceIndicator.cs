/*
 * Holds the state of a control-surface position indicator: two sensor flags, an active flag,
 * failure elements, a power source, and the displayed position.
 */
using AlteLin;
internal class ControlSurfaceIndicator : Element
{

    private bool primarySensor;

    private bool secondarySensor;

    private bool isActive;

    private NetworkElement[] failures;

    private PowerSource powerSource;

    [DisplayText]
    private double position;

    private NetworkElement primaryFailure;

    private NetworkElement secondaryFailure;

    private Aircraft aircraft;
}
