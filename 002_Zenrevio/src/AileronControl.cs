/*
 * Builds the aileron control for an aircraft. It declares the captain and first-officer
 * pilot-control entities, attaches an aileron trim unit powered from the second transfer bus, and
 * wraps GetDeflection in a value limiter.
 */
using ObdeTro;
using AlteLin;

internal partial class AileronControl : ControlBase2
{
    private const double MaximumDeflection = 90d;

    public AileronControl(Aircraft aircraft) : base(aircraft)
    {
        Definition = new PilotControls("Aileron", "Max left", "Max right", GlobalEntityEnum.A_FC_AILERON_CAPT, GlobalEntityEnum.A_FC_AILERON_FO, null, null, true);
        Callback = new AileronTrim("Aileron Trim", aircraft.ActiveMode.TransferBuses[1]);
        Descriptor = new ValueLimiter(new ValueLimiter.ValueSource(GetDeflection));
        // Each trim refresh sets IsPowered to true; the handler checks nothing first.
        Callback.refreshAction += delegate ()
        {
            IsPowered = true;
        };
    }
}
