/*
 * Drives the overhead mach trim fail lamp, which is tied to the flight control warning group, and
 * declares the matching mach trim failure as a network element under ATA chapter 27. The lamp's
 * state and the failed flag come from delegates fetched by key from Module1.Invoke. The flight
 * computer is reached through the aircraft given to the constructor.
 */
using Phidgets;
using ObdeTro;

internal class MachTrimIndicator : Element
{
    private Aircraft aircraft;

    private FlightControlComputer FlightControl
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // Reads through aircraft.ApuState on each call, so the aircraft must be set and must
            // have an ApuState before this is used.
            return aircraft.ApuState.FlightComputer;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private bool IsFlightControlComplete()
    {
        return this.FlightControl.IsComplete;
    }

    private bool IsTrimFailed
    {
        get
        {
            try
            {
                return ((TrimFailedGetter)Module1.Invoke.Invoke(908))(this);
            }
            catch
            {
                throw;
            }
        }
    }
    /// <summary>
    /// As a field initializer this runs before the constructor body, so the failure element exists
    /// before the lamp is created.
    /// </summary>
    private NetworkElement machTrimFailure = new NetworkElement("Mach trim fail", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.F_MACH_TRIM), new CyvoTor.ATA(new short[]
    {
        27
    }), "Mach trim system failure.", "Trim", "Mach trim", new Interop.GenerationMode[0]);
    public MachTrimIndicator(Aircraft aircraft, Element powerSource) : base("Machtrim")
    {
        this.aircraft = aircraft;
        new IndicatorLamp("Mach Trim Fail", "MACH TRIM", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_MACH_TRIM), ElementCategory.Overhead, powerSource, new IndicatorLamp.IndicatorStateGetter(GetFailureState), (ElementLinkBase)WarningIndicators.GetItem(ZenreVio.warningGroupEnum.FLT_CONT));
    }

    private CyvoTor.IndicatorState GetFailureState()
    {
        try
        {
            return ((FailureStateGetter)Module1.Invoke.Invoke(909))(this);
        }
        catch
        {
            throw;
        }
    }
    private delegate bool TrimFailedGetter(MachTrimIndicator target);

    private delegate CyvoTor.IndicatorState FailureStateGetter(MachTrimIndicator target);
}
