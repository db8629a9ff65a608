/*
 * Models wing anti-ice: one Off/On switch drives a left and a right valve, each fed by its side's
 * pneumatic source and protected by its own breaker. Both valves take their switch input through a
 * shared wrapper that forwards the switch's kind and name. Two gate elements expose the off and
 * hold actuators, whose states are always opposite because both read the single offActuated flag.
 */
using System;
using AlteLin;

internal partial class WingAntiIceSystem : Element
{
  private partial class ValveIndicator : ISwitchInput
  {
    private ISwitchInput source;

    private WingAntiIceSystem owner;

    /// <summary>
    /// Keeps the wrapped switch and the owning system; the forwarding methods below use only the
    /// switch.
    /// </summary>
    public ValveIndicator(ISwitchInput v, WingAntiIceSystem w)
    {
      source = v;
      owner = w;
    }

    public ElementCategory GetKind()
    {
      return source.GetKind();
    }

    public string GetName()
    {
      return source.GetName();
    }
  }

  internal bool IsOpen;

  /// <summary>
  /// Starts false, so the hold actuator reads on and the off actuator reads off until the flag is
  /// set.
  /// </summary>
  private bool offActuated;

  private ISwitchInput waiSwitch;

  private Aircraft aircraft;

  private PowerComponent leftValve;

  private PowerComponent rightValve;

  private DateTime lastUpdateTime = DateTime.MinValue;

  public WingAntiIceSystem(Aircraft v) : base("Wing anti ice")
  {
    aircraft = v;
    waiSwitch = new MultiStateSwitch("Wing Anti-Ice", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_OH_WAI), ElementCategory.Standard, new[]
    {
      "Off",
      "On"
    });
    var w = new Breaker("WAI Left", 30d);
    var x = new Breaker("WAI Right", 30d);
    var y = new ValveIndicator(waiSwitch, this);
    // Gets a first group holding the left pneumatic source and a second group holding the left
    // breaker; power comes from PowerSources[1] of the active mode.
    leftValve = new PowerComponent("WAI valve L", y, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.F_WAI_VALVE_L), new CyvoTor.ATA(new short[] { 30 }), v.Pneumatics.LeftSource, "WAI L Valve Open", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_WAI_VALVE_L), v.ActiveMode.PowerSources[1], true, 50, "WAI Valve", "Left", new Element[][]
    {
      new Element[]
      {
        v.Pneumatics.LeftSource
      },
      new Element[]
      {
        w
      }
    });
    // Same layout as the left valve, using the right source and breaker.
    rightValve = new PowerComponent("WAI valve R", y, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.F_WAI_VALVE_R), new CyvoTor.ATA(new short[] { 30 }), v.Pneumatics.RightSource, "WAI R Valve Open", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_WAI_VALVE_R), v.ActiveMode.PowerSources[1], true, 50, "WAI Valve", "Right", new Element[][]
    {
      new Element[]
      {
        v.Pneumatics.RightSource
      },
      new Element[]
      {
        x
      }
    });
    new GateElement("Wing Anti-Ice off actuator", ElementCategory.Standard, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_WING_ANTI_ICE_OFF_ACTUATOR), new GateElement.GateStateQuery(this.IsOffActuatorOn));
    new GateElement("Wing Anti-Ice hold actuator", ElementCategory.Standard, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_WING_ANTI_ICE_HOLD_ACTUATOR), new GateElement.GateStateQuery(this.IsHoldActuatorOn));
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private bool IsOffActuatorOn()
  {
    return offActuated;
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private bool IsHoldActuatorOn()
  {
    return !offActuated;
  }
}
