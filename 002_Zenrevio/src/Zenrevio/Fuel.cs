/*
 * Three elements that turn switch positions, timers and aircraft state into indicator output.
 * Dialog lights its indicator for five seconds after its switch moves into state 1.
 * ActivityManager decides on each state pass whether it is active, from its selector, ground
 * status and two AllocateImage checks, gated by DC bus power; it draws load while active and
 * lights its indicator while inactive. ActivityProvider holds an open flag that callers set
 * directly or schedule through Find and ExitSelection, which arm randomized open and close times
 * that processState applies later.
 */
using System;
using CyvoTor;
using ObdeTro;
using BeldaLor;

namespace ZenreVio
{
  internal sealed class Dialog : Element
  {
    private bool statusIndicator;
    /// <summary>
    /// Holds the end of the five-second window; DateTime.MinValue means no window is running.
    /// </summary>
    private DateTime test;

    public Dialog(PathTree aircraft)
      : base(NetworkConverter.AttachTemplate(158469))
    {
      new Indicator(NetworkConverter.AttachTemplate(158496), StubDesigner.DisableDisk(GlobalEntityEnum.MDG__MINIMUM_FUEL), Domain.Misc, new Indicator.calculateState(GetWarningState));
      string switchName = NetworkConverter.AttachTemplate(158539);
      GlobalEntityId entity = StubDesigner.DisableDisk(GlobalEntityEnum.MDG__MIN_FUEL_CHECKLIST);
      Domain hardware = Domain.Misc;
      Switch.onChange action = OnSwitchChange;
      string[] positions = new string[2]
      {
        NetworkConverter.AttachTemplate(20761),
        NetworkConverter.AttachTemplate(36678)
      };
      new Switch(switchName, entity, hardware, action, positions);
    }

    public override void processState()
    {
      // An expired window is reset to MinValue first, so the flag computed next sees no running
      // window.
      if (this.test != DateTime.MinValue && DateTime.Now.CompareTo(this.test) > 0)
        this.test = DateTime.MinValue;
      this.statusIndicator = this.test != DateTime.MinValue && DateTime.Now.CompareTo(this.test) < 0;
    }

    private IndicatorState GetWarningState()
    {
      if (!this.statusIndicator)
        return IndicatorState.OFF;
      return IndicatorState.BRIGHT;
    }

    private void OnSwitchChange(int previousState, int newState)
    {
      // Only a real transition into state 1 arms the window, and each new transition restarts the
      // full five seconds from now.
      if (previousState != newState && newState == 1)
        this.test = DateTime.Now.AddSeconds(5.0);
    }
  }

  internal sealed class ActivityManager : Element
  {
    private bool active;
    private PathTree aircraft;
    private Element power;
    private ISwitch selector;

    public ActivityManager(PathTree parent)
      : base(NetworkConverter.AttachTemplate(158578))
    {
      aircraft = parent;
      power = (Element) parent.electrical.DCBus[0];
      processDemand_dependsOn(power);
      new Indicator(NetworkConverter.AttachTemplate(158607), NetworkConverter.AttachTemplate(38343), StubDesigner.DisableDisk(GlobalEntityEnum.MDG__CARGO_SMOKE_INDICATOR), BeldaLor.Domain.Misc, parent.electrical.masterDimSectors[3], new Indicator.calculateState(GetIndicatorState), TemplateStack.SearchDomain(warningGroupEnum.OVERHEAD));
      string switchName = NetworkConverter.AttachTemplate(158646);
      GlobalEntityId globalEntityId = StubDesigner.DisableDisk(GlobalEntityEnum.MDG__CARGO_SMOKE);
      Domain hardware = Domain.Misc;
      string[] positions = new string[2]
      {
        NetworkConverter.AttachTemplate(19199),
        NetworkConverter.AttachTemplate(19150)
      };
      selector = new Switch(switchName, globalEntityId, hardware, positions);
    }

    public override void processDemand()
    {
      if (!this.active)
        return;
      this.power.incDemand(3.0);
    }

    public override void processState()
    {
      // Selector state 1 forces active; otherwise the element is active when airborne or when
      // either AllocateImage check returns true.
      if (this.selector.getState() == 1)
      {
        this.active = true;
      }
      else
      {
        this.active = !this.aircraft.onGround || this.aircraft.AllocateImage(0) || this.aircraft.AllocateImage(1);
      }
      // Power gates both branches, so an inactive bus leaves the element inactive whatever the
      // selector says, and processDemand then draws nothing.
      this.active &= this.power.isActive();
    }

    private IndicatorState GetIndicatorState()
    {
      // Inverted sense: the indicator is BRIGHT when the element is not active.
      if (!this.active)
        return IndicatorState.BRIGHT;
      return IndicatorState.OFF;
    }
  }

  internal sealed class ActivityProvider : Element
  {
    private Indicator indicator;
    private PathTree aircraft;
    private GlobalEntityEnum id;
    /// <summary>
    /// openEvent and closeEvent are pending times at which the open flag changes; DateTime.MinValue
    /// marks none pending.
    /// </summary>
    private DateTime openEvent;
    private DateTime closeEvent;
    internal string name;
    internal bool open;
    private bool autoOpen;

    public ActivityProvider(PathTree parent, string doorName, GlobalEntityEnum entity, bool automatic, bool alternate, string failureInfo)
    {
      aircraft = parent;
      name = doorName;
      description = doorName;
      autoOpen = automatic;
      open = false;
      id = entity;
      indicator = new Indicator(ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(158677), doorName), doorName, StubDesigner.DisableDisk(entity), BeldaLor.Domain.Misc, parent.electrical.masterDimSectors[7], new Indicator.calculateState(GetDoorState), TemplateStack.SearchDomain(warningGroupEnum.DOORS));
      string failureName = ComponentInfo.DisableDisk(doorName, NetworkConverter.AttachTemplate(158688));
      // The failure is filed under ATA component 52, and its action symbol depends on the
      // alternate flag.
      short[] components = new short[1]{ (short) 52 };
      ATA ata = new ATA(components);
      string failureDescription = NetworkConverter.AttachTemplate(158699);
      string reference = NetworkConverter.AttachTemplate(158849);
      string actionSymbol;
      if (!alternate)
        actionSymbol = NetworkConverter.AttachTemplate(50036);
      else
        actionSymbol = NetworkConverter.AttachTemplate(50047);
      Failure failure = new Failure(failureName, (GlobalEntityId) null, ata, failureDescription, ComponentInfo.DisableDisk(reference, actionSymbol), failureInfo, Array.Empty<FailGroupEnum>());
      this.addFailure(failure);
    }

    public bool isOpen { get { return this.open; } }

    public void SavePage(bool value)
    {
      this.open = value;
    }

    public override void processState()
    {
      // With this cockpit setup value at 2, the pass returns at once: no timer fires, though
      // SavePage can still set the flag.
      if (OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.USER_INVISI_DOORS_OPEN) == 2)
        return;
      if (this.id == GlobalEntityEnum.MDG__ENTER_PASSENGER_CABIN)
      {
        // While BuildStub is true this door is held open and any pending open is dropped. A closed
        // door also gets closeEvent stamped with the current time, so once BuildStub turns false
        // the close branch below fires on the next pass.
        if (this.aircraft.BuildStub())
        {
          if (!open)
            closeEvent = DateTime.Now;
          open = true;
          openEvent = DateTime.MinValue;
          return;
        }
        // Without autoOpen the door closes as soon as BuildStub is false, before the timers are
        // checked.
        if (!this.autoOpen)
          this.open = false;
      }
      // A due open wins over a due close, and at most one timer is applied per pass, so a close
      // that is also due waits for a later pass.
      if (this.openEvent != DateTime.MinValue && DateTime.Now.CompareTo(this.openEvent) > 0)
      {
        openEvent = DateTime.MinValue;
        open = true;
      }
      else
      {
        if (!(this.closeEvent != DateTime.MinValue) || DateTime.Now.CompareTo(this.closeEvent) <= 0)
          return;
        closeEvent = DateTime.MinValue;
        open = false;
      }
    }

    public void Find()
    {
      if (this.autoOpen)
      {
        // Schedules opening a random whole number of seconds ahead, taken from Next(60), and
        // cancels any pending close; doors without autoOpen ignore the call.
        this.openEvent = DateTime.Now.AddSeconds((double) PathTree.parentVersion.Next(60));
        this.closeEvent = DateTime.MinValue;
      }
    }

    public void ExitSelection()
    {
      if (this.autoOpen)
      {
        // Mirror of Find: schedules closing at a random delay and cancels any pending open.
        this.closeEvent = DateTime.Now.AddSeconds((double) PathTree.parentVersion.Next(60));
        this.openEvent = DateTime.MinValue;
      }
    }

    private IndicatorState GetDoorState()
    {
      // A failed door lights the indicator even when it is closed.
      if (!open && !failed)
        return IndicatorState.OFF;
      return IndicatorState.BRIGHT;
    }
  }

}
