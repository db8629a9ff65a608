/*
 * Answers each of the three axis exports from its own receiver's status and reports the component
 * as airborne.
 */
using System.Collections.Generic;

internal class HookedComponent : AircraftBase
{
    private SerialReceiver rollReceiver;

    private SerialReceiver pitchReceiver;

    private SerialReceiver rudderReceiver;

    internal HookedComponent(ControlLever v, ControlLever w, ControlLever x)
        : base(v, w, x)
    {
    }

    /// <summary>
    /// A get-only auto-property with an initializer, so every instance reports true.
    /// </summary>
    public override bool IsAirborne { get; } = true;

    /// <summary>
    /// Hands back the roll receiver's status dictionary as is; pitch and rudder follow the same
    /// pattern.
    /// </summary>
    internal override Dictionary<string, object> ExportRollData()
    {
        return this.rollReceiver.GetStatus();
    }

    internal override Dictionary<string, object> ExportPitchData()
    {
        return this.pitchReceiver.GetStatus();
    }

    internal override Dictionary<string, object> ExportRudderData()
    {
        return this.rudderReceiver.GetStatus();
    }
}
