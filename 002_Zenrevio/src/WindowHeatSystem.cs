/*
 * Builds one window heat unit: an Off/On switch with preset positions per aircraft phase, a power
 * source behind its own breaker, a failure annotation and ON, OFF and OVERHEAT lamps. The fields
 * hold heating, power, overheat and timing state, with temperature starting at 20.
 */
using System;
using AlteLin;

internal partial class WindowHeatSystem : Element
{
  public WindowHeatSystem(string v, ObdeTro.GlobalEntityEnum w, ObdeTro.GlobalEntityEnum x, ObdeTro.GlobalEntityEnum y, ObdeTro.GlobalEntityEnum z, Element aa, Aircraft ab, ISwitchInput ac, int ad) : base("Window " + v)
  {
    // For v = "L1" the element is named "Window L1", while the switch, breaker and lamps use
    // "Window heat L1", e.g. "Window heat L1 on".
    var ae = v;
    v = ($"Window heat {ae}");
    powerSource = aa;
    heatSwitch = new MultiStateSwitch(v, EntityResolver.ToEntityId(w), ElementCategory.Standard, new string[]
    {
      "Off",
      "On"
    });
    // Index 0 (Off) is set in cold and dark and index 1 (On) when ready, matching the order of the
    // position names.
    IndicatorBus.RegisterPhaseState(AircraftPhase.ColdAndDark, heatSwitch, 0);
    IndicatorBus.RegisterPhaseState(AircraftPhase.Ready, heatSwitch, 1);
    breaker = new Breaker(v, 0.1);
    aircraft = ab;
    modeSwitch = ac;
    // Moves the power source under the breaker and off this element.
    breaker.AddChild(aa);
    RemoveChild(aa);
    NotifyAnnotation(new NetworkElement(v + " element", null, new CyvoTor.ATA(new short[] { 30 }), "The window heating element will not provide heating.", "Window heat", ae, new AircraftModel[1]));
    // All three lamps draw on lamp source ad of the active mode; ON is green, while OFF and
    // OVERHEAT use the anti-ice warning setting.
    new IndicatorLamp(v + " on", "ON", EntityResolver.ToEntityId(x), ElementCategory.Standard, ab.ActiveMode.LampSources[ad], new IndicatorLamp.IndicatorStateGetter(GetOnState), BeldaLor.IndicatorColor.GREEN);
    new IndicatorLamp(v + " off", "OFF", EntityResolver.ToEntityId(y), ElementCategory.Standard, ab.ActiveMode.LampSources[ad], new IndicatorLamp.IndicatorStateGetter(GetOffState), WarningIndicators.GetItem(ZenreVio.warningGroupEnum.ANTI_ICE));
    new IndicatorLamp(v + " overheat", "OVERHEAT", EntityResolver.ToEntityId(z), ElementCategory.Standard, ab.ActiveMode.LampSources[ad], new IndicatorLamp.IndicatorStateGetter(GetOverheatState), WarningIndicators.GetItem(ZenreVio.warningGroupEnum.ANTI_ICE));
  }

  private MultiStateSwitch heatSwitch;

  private Element powerSource;

  private bool isFailed;

  private bool heating;
  private bool IsHeating => heating;

  private bool powered;

  private bool overheat;

  private Breaker breaker;

  private Aircraft aircraft;

  private ISwitchInput modeSwitch;

  [DisplayText]
  private double temperature = 20d;

  private bool firstUpdate = true;

  private DateTime lastChangeTime = DateTime.MinValue;

  private DateTime overheatTime = DateTime.MinValue;
}
