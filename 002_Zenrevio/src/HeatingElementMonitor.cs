/*
 * Builds one heating element: a switch, a power source placed under its own breaker, a failure
 * annotation and an anti-ice lamp whose state comes from a nested context.
 */
using AlteLin;
internal partial class HeatingElementMonitor : Element
{
  private IndicatorLamp lamp;

  private Element powerSource;

  private MultiStateSwitch heatSwitch;

  private Breaker breaker;

  public bool IsFailed;

  private string name;

  public HeatingElementMonitor(string v, string w, ObdeTro.GlobalEntityEnum x, MultiStateSwitch y, Element z, Element aa, bool ab) : base(v)
  {
    var ac = new HeatingContext();
    ac.Entity = x;
    ac.Owner = this;
    powerSource = z;
    heatSwitch = y;
    name = v;
    // When ab is true the label reads "Heating Captain", otherwise "Heating F/O".
    var ad = new NetworkElement(v, null, new CyvoTor.ATA(new short[] { 30 }), "The heating element has failed and is unable to provide heating.", "Heating " + (ab ? "Captain" : "F/O"), v, new AircraftModel[1]);
    NotifyAnnotation(ad);
    breaker = new Breaker(v, 0.5);
    // The source is attached under the breaker and then dropped as a direct child, so this element
    // reaches it through the breaker.
    breaker.AddChild(z);
    RemoveChild(z);
    lamp = new IndicatorLamp(v, w, EntityResolver.ToEntityId(ac.Entity), ElementCategory.Standard, aa, new IndicatorLamp.IndicatorStateGetter(ac.GetIndicatorState), WarningIndicators.GetItem(ZenreVio.warningGroupEnum.ANTI_ICE));
  }

  private sealed partial class HeatingContext
  {
    public ObdeTro.GlobalEntityEnum Entity;

    public HeatingElementMonitor Owner;
  }
}
