/*
 * Models the auto slat system. It keeps the aircraft so it can reach the slat computer on demand,
 * registers an auto slat failure, and creates an overhead AUTO SLAT lamp.
 */
using ObdeTro;
using AlteLin;

internal partial class AutoSlat : Element
{
    private Aircraft aircraft;

    private FlightControlComputer Computer
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // The computer is looked up through the aircraft's APU state on every access and is
            // never cached.
            return this.aircraft.ApuState.SlatComputer;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private bool IsComputerComplete()
    {
        return Computer.IsComplete;
    }

    /// <summary>
    /// As a field initializer, the failure element is created before the constructor body runs.
    /// </summary>
    private NetworkElement autoSlatFailure = new NetworkElement("Auto slat fail", EntityResolver.ToEntityId(GlobalEntityEnum.F_AUTO_SLAT), new CyvoTor.ATA(new short[] { 27 }), "Auto slat system failure.", "Auto slat", "Auto slat", new Interop.GenerationMode[0]);

    public AutoSlat(Aircraft aircraft, Element power) : base("Autoslat")
    {
        this.aircraft = aircraft;
        // The lamp draws power from the passed element, gets its state from GetIndicatorState, and
        // belongs to the flight-controls warning group.
        new IndicatorLamp("Auto slat Fail", "AUTO SLAT", EntityResolver.ToEntityId(GlobalEntityEnum.I_OH_AUTO_SLAT), PanelCategory.FlightControls, power, new IndicatorLamp.IndicatorStateGetter(this.GetIndicatorState), WarningIndicators.GetItem(ZenreVio.warningGroupEnum.FLT_CONT));
    }
}
