/*
 * Sets up the elevator trim controls: four yoke trim switches that share one handler, two pedestal
 * trim gauges fed by the aircraft's elevator trim getter, and a stab out of trim lamp. Every
 * switch change writes a scaled value to the trim entity, and OnTrimUpdated lets other code set
 * the first captain switch.
 */
using System;
using CyvoTor;
using ObdeTro;
using System.Security.Policy;
using SharpDX;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Numerics;
using AlteLin;
using Element = AlteLin.Element;

internal class TrimPanel
{
    public TrimPanel(Aircraft aircraft)
    {
        this.aircraft = aircraft;
        // Reads the active mode's second element, so ActiveMode must be set and hold at least two
        // elements before construction.
        this.modeElement = this.aircraft.ActiveMode.Elements[1];
        // All four switches share OnTrimSwitchChanged, so whichever switch changed last sets the
        // trim value.
        this.captainTrimSwitch1 = new MultiStateSwitch("Elevator trim CPT 1", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_ELEV_TRIM), ElementCategory.Yoke, new MultiStateSwitch.StateChangedHandler(this.OnTrimSwitchChanged), new string[]
        {
            "Center",
            "Up",
            "Down"
        });
        this.captainTrimSwitch2 = new MultiStateSwitch("Elevator trim CPT 2", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_ELEV_TRIM2), ElementCategory.Yoke, new MultiStateSwitch.StateChangedHandler(this.OnTrimSwitchChanged), new string[]
        {
            "Center",
            "Up",
            "Down"
        });
        this.firstOfficerTrimSwitch1 = new MultiStateSwitch("Elevator trim F/O 1", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_ELEV_TRIM_FO), ElementCategory.Yoke, new MultiStateSwitch.StateChangedHandler(this.OnTrimSwitchChanged), new string[]
        {
            "Center",
            "Up",
            "Down"
        });
        this.firstOfficerTrimSwitch2 = new MultiStateSwitch("Elevator trim F/O 2", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_ELEV_TRIM_FO2), ElementCategory.Yoke, new MultiStateSwitch.StateChangedHandler(this.OnTrimSwitchChanged), new string[]
        {
            "Center",
            "Up",
            "Down"
        });
        new GaugeElement("Elevator trim gauge", ElementCategory.Pedestal, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.G_PED_ELEV_TRIM), "{0}", new GaugeElement.ValueGetter(aircraft.GetElevatorTrim), new int[]{1, 4, 8, 12});
        // Uses the same getter and marks as the first gauge, but is created without an entity id.
        new GaugeElement("Elevator trim gauge 2", ElementCategory.Pedestal, "{0}", new GaugeElement.ValueGetter(aircraft.GetElevatorTrim), new int[]{1, 4, 8, 12});
        // The getter returns OFF in every case, so this code never changes the lamp state.
        new IndicatorLamp("Stab out of trim", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_MIP_STAB_OUT_OF_TRIM), ElementCategory.MainPanel, () => IndicatorState.OFF).BindEntity(EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MIP_STAB_OUT_OF_TRIM_PTT), false);
    }
    private void OnTrimSwitchChanged(int previousState, int state)
    {
        // The state is scaled by 0.25, so state 1 writes 0.25 and state 2 writes 0.5; neither
        // previousState nor the source switch affects the value.
        aircraft.SetValue(ObdeTro.GlobalEntityEnum.A_ELEV_TRIM, state * 0.25);
    }
    /// <summary>
    /// Only the first captain switch is updated here.
    /// </summary>
    public void OnTrimUpdated(int state) => captainTrimSwitch1.SetState(state);

    private readonly Aircraft aircraft;

    private readonly Element modeElement;

    private readonly MultiStateSwitch captainTrimSwitch1;

    private readonly MultiStateSwitch captainTrimSwitch2;

    private readonly MultiStateSwitch firstOfficerTrimSwitch1;

    private readonly MultiStateSwitch firstOfficerTrimSwitch2;

    public Action<bool> OnStateChanged;
}
