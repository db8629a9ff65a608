/*
 * Models two overhead panel elements built from switches and indicators. ControlTable uses its
 * switch to pick one of two power elements and draws load from the picked one on each demand pass.
 * It marks itself off when that source is inactive or cabin altitude passes a jittered cutout, and
 * its indicator reads that flag. PluginSerializer wires a switch and an indicator whose state is
 * computed on request from the switch and a DC bus.
 */
using CyvoTor;
using ObdeTro;
using BeldaLor;

namespace ZenreVio
{
  internal sealed class ControlTable : Element
  {
    private ISwitch fanSwitch;
    private Element normalPower;
    private Element altPower;
    private int cutout;

    public ControlTable(PathTree parent, string switchName, GlobalEntityEnum switchEntity, GlobalEntityEnum indicatorEntity, Element normal, Element alternate)
    {
      // Base altitude threshold before the per-instance shift applied near the end of the
      // constructor; processState compares cabin altitude against it.
      cutout = 15000;
      normalPower = normal;
      altPower = alternate;
      string n = switchName;
      GlobalEntityId entity = StubDesigner.DisableDisk(switchEntity);
      Domain hardware = Domain.Misc;
      string[] aliases = new string[2]
      {
        NetworkConverter.AttachTemplate(19199),
        NetworkConverter.AttachTemplate(106959)
      };
      fanSwitch = new Switch(n, entity, hardware, aliases);
      new Indicator(ComponentInfo.DisableDisk(switchName, NetworkConverter.AttachTemplate(158862)), NetworkConverter.AttachTemplate(38343), StubDesigner.DisableDisk(indicatorEntity), BeldaLor.Domain.Misc, parent.electrical.masterDimSectors[2], new Indicator.calculateState(GetFanOffState), TemplateStack.SearchDomain(warningGroupEnum.OVERHEAD));
      // Shifts the cutout by Next(2000) minus 1000, spreading it around 15000; for example, a draw
      // of 250 gives 15000 + 250 - 1000 = 14250.
      cutout += PathTree.parentVersion.Next(2000) - 1000;
      // Both sources are registered as dependencies because the switch can move demand to either
      // one at runtime.
      processDemand_dependsOn(normal);
      processDemand_dependsOn(alternate);
    }

    internal bool off { get; private set; }

    /// <summary>
    /// Switch state 0 selects the normal source; any other state selects the alternate.
    /// </summary>
    private Element power { get { return fanSwitch.getState() != 0 ? altPower : normalPower; } }

    public override void processState()
    {
      // Off when the selected source is inactive or cabin altitude is strictly above the cutout;
      // an altitude equal to the cutout still counts as on.
      this.off = !this.power.isActive() || PathTree.EditClient.pneumatic.pressurization.cabinAltitude > this.cutout;
    }

    public override void processDemand()
    {
      this.power.incDemand(10.0);
    }

    /// <summary>
    /// The indicator lights BRIGHT while the element is off.
    /// </summary>
    private IndicatorState GetFanOffState()
    {
      if (!this.off)
        return IndicatorState.OFF;
      return IndicatorState.BRIGHT;
    }
  }

  internal sealed class PluginSerializer : Element
  {
    private ISwitch ELTSwitch;

    public PluginSerializer(PathTree parent)
      : base(NetworkConverter.AttachTemplate(158871))
    {
      Element bus = (Element) parent.electrical.DCBus[1];
      processDemand_dependsOn(bus);
      ELTSwitch = new Switch(NetworkConverter.AttachTemplate(158871), StubDesigner.DisableDisk(GlobalEntityEnum.MDG__ELT), Domain.Misc, new string[2]
      {
        NetworkConverter.AttachTemplate(148895),
        NetworkConverter.AttachTemplate(20768)
      });
      // The lambda reads the switch and the bus each time the indicator is evaluated, so this
      // class needs no processState; BRIGHT requires switch state 1 and an active bus.
      new Indicator(NetworkConverter.AttachTemplate(158871), NetworkConverter.AttachTemplate(158871), StubDesigner.DisableDisk(GlobalEntityEnum.MDG__ELT_OVERRIDE), BeldaLor.Domain.Misc, parent.electrical.masterDimSectors[7], new Indicator.calculateState(() => this.ELTSwitch.getState() != 1 || !bus.isActive() ? IndicatorState.OFF : IndicatorState.BRIGHT), IndicatorColor.None, TemplateStack.SearchDomain(warningGroupEnum.OVERHEAD));
    }
  }
}
