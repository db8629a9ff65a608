/*
 * Builds the rudder control for an aircraft from a pilot control definition for two seats, a
 * rudder trim, and a limiter fed by ComputeTrim.
 */
using AlteLin;
internal partial class RudderControl : ControlBase2
{
    private const double TrimTravel = 29.0;

	private const double TrimRate = 0.034;

	public RudderControl(Aircraft e)
        :base(e)
    {
		Definition = new PilotControls("Rudder", "Max left", "Max right", ObdeTro.GlobalEntityEnum.A_FC_RUDDER_CAPT, ObdeTro.GlobalEntityEnum.A_FC_RUDDER_FO, null, null, true);
        // The same element, PowerBuses[1], serves as both the trim's owner and its gauge owner.
        Callback = new RudderTrim("Rudder Trim", e.ActiveMode.PowerBuses[1], e.ActiveMode.PowerBuses[1]);
        Descriptor = new ValueLimiter(new ValueLimiter.ValueSource(ComputeTrim));
    }
}
