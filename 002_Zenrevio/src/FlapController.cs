/*
 * Builds the flap controls: a nine-position flap switch, a load relief lamp, an analog flap input
 * read as 0 to 8 that drives a lever with nine detents, and two flap gauges. Changes on the analog
 * input are forwarded to SetFlapPosition, and switch changes go to OnFlapSwitchChanged.
 * AlternateFlapsControl keeps a source switch and a flap element, detaches that element from
 * itself, and adds a three-position overhead switch.
 */
using System.Diagnostics.SymbolStore;
using System.Runtime.CompilerServices;
using ObdeTro;
using System.Security.Policy;
using System.Numerics;
using AlteLin;

internal partial class FlapController : Element
{
    public double Scale2;

    private int lastFlapStep;

    private int? pendingPosition;

    private HydraulicsSystem hydraulics;

    private bool reliefTriggered;

    public bool ReliefActive;

    private MultiStateSwitch flapSwitch;

    public int SelectedFlap
    {
        get
        {
            return flapSwitch.GetId();
        }
    }

    public FlapController(HydraulicsSystem hydraulics) : base("Flap controller")
    {
        this.hydraulics = hydraulics;
        // The nine switch states are listed in the same order as the lever detents and gauge
        // labels below.
        this.flapSwitch = new MultiStateSwitch("Flap", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_THROTTLE_FLAP), ElementCategory.Pedestal, new MultiStateSwitch.StateChangedHandler(this.OnFlapSwitchChanged), new string[]
        {
            "Up",
            "1",
            "2",
            "5",
            "10",
            "15",
            "25",
            "30",
            "40"
        });
        // The lamp asks GetReliefState for its state and is also bound to the
        // S_MIP_FLAP_LOAD_RELIEF_PTT entity.
        new IndicatorLamp("Flap load relief", "FLAP LOAD RELIEF", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_MIP_FLAP_LOAD_RELIEF), ElementCategory.MainPanel, new IndicatorLamp.IndicatorStateGetter(this.GetReliefState)).BindEntity(EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MIP_FLAP_LOAD_RELIEF_PTT), false);
        // A range of 0 to 8 gives one step per flap setting, with no value adjuster.
        AnalogValueElement flapInput = new AnalogValueElement("Flap input", ElementCategory.Pedestal, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.A_FLAP), 0, 8, false, (AnalogValueElement.ValueAdjuster)null);
        flapInput.ValueChanged += new AnalogValueElement.ValueChangedHandler(this.OnFlapInputChanged);
        LeverControl flapLever = new LeverControl("Flap lever", ElementCategory.Pedestal, flapInput);
        // Lever values are detent indexes, not flap degrees: setting "5" is value 3 and "40" is
        // value 8, matching the input range.
        flapLever.RegisterUpdate(new LeverControl.LeverUpdate { driverName = "Up", Value = 0 });
        flapLever.RegisterUpdate(new LeverControl.LeverUpdate { driverName = "1", Value = 1 });
        flapLever.RegisterUpdate(new LeverControl.LeverUpdate { driverName = "2", Value = 2 });
        flapLever.RegisterUpdate(new LeverControl.LeverUpdate { driverName = "5", Value = 3 });
        flapLever.RegisterUpdate(new LeverControl.LeverUpdate { driverName = "10", Value = 4 });
        flapLever.RegisterUpdate(new LeverControl.LeverUpdate { driverName = "15", Value = 5 });
        flapLever.RegisterUpdate(new LeverControl.LeverUpdate { driverName = "25", Value = 6 });
        flapLever.RegisterUpdate(new LeverControl.LeverUpdate { driverName = "30", Value = 7 });
        flapLever.RegisterUpdate(new LeverControl.LeverUpdate { driverName = "40", Value = 8 });
        // Gauge labels use "UP" where the switch uses "Up".
        string[] gaugeLabels = new string[]
        {
            "UP",
            "1",
            "2",
            "5",
            "10",
            "15",
            "25",
            "30",
            "40"
        };
        // Both gauges read element 0 of the aircraft's controller() result, so left and right show
        // the same value, with marks at each of the nine positions.
        GaugeElement leftGauge = new GaugeElement("Flap", ElementCategory.MainPanel, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.G_MIP_FLAP), EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.N_MIP_FLAP_GAUGE_LEFT), "{0}", () => Aircraft.Instance.controller()[0], new int[]{0, 1, 2, 3, 4, 5, 6, 7, 8});
        GaugeElement rightGauge = new GaugeElement("Flap right", ElementCategory.MainPanel, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.G_MIP_FLAP_RIGHT), EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.N_MIP_FLAP_GAUGE_RIGHT), "{0}", () => Aircraft.Instance.controller()[0], new int[]{0, 1, 2, 3, 4, 5, 6, 7, 8});
        // A single array instance serves both gauges.
        leftGauge.Labels = rightGauge.Labels = gaugeLabels;
    }

    /// <summary>
    /// Receives the analog input's 0 to 8 value unchanged.
    /// </summary>
    private void OnFlapInputChanged(int position)
    {
        SetFlapPosition(position);
    }
}

internal class AlternateFlapsControl : Element
{
    public AlternateFlapsControl(MultiStateSwitch sourceSwitch, Element flapElement) : base("Alternate Flaps Control")
    {
        this.flapElement = flapElement;
        this.sourceSwitch = sourceSwitch;
        // The flap element is removed from this control's children as soon as it is stored.
        this.RemoveChild(flapElement);
    }

    private readonly Element flapElement;

    private readonly MultiStateSwitch sourceSwitch;

    internal bool AltEnabled;

    internal int AltSelection;

    /// <summary>
    /// Because this is a field initializer, the switch is created before the base constructor runs.
    /// Unlike the main flap switch, it gets no change handler.
    /// </summary>
    private MultiStateSwitch altFlapSwitch = new MultiStateSwitch("Alternate flaps ctrl", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_OH_ALT_FLAP_CTRL), ElementCategory.Overhead, new string[]
    {
        "Off",
        "Up",
        "Down"
    });
}
