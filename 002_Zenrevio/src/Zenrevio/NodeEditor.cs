using CyvoTor;
using BeldaLor;
using ObdeTro;
using static CyvoTor.PanelTexts;

namespace ZenreVio {
  /// <summary>
  /// This class is the cargo fire detection and extinguishing handler
  /// </summary>
  internal sealed class NodeEditor : Element {

    /// <summary>
    /// Whether the test is active
    /// </summary>
    private bool testMode;

    /// <summary>
    /// Cargo fire detection and extinguishing unit 1
    /// </summary>
    private DirectorySet el1;
    /// <summary>
    /// Cargo fire detection and extinguishing unit 2
    /// </summary>
    private DirectorySet el2;

    /// <summary>
    /// Initialize the whole cargo fire system
    /// </summary>
    /// <param name="aircraft">The aircraft</param>
    internal NodeEditor(PathTree aircraft) {
      ISwitch dc1Sw1 = new Switch(_("276F"), (GlobalEntityId)GlobalEntityEnum.FIRE_EXTINGUISHER_BOTTLE1_BUTTON_0, Domain.Fire, _("232M"), _("264H"));
      ISwitch dc1Sw2 = new Switch(_("276S"), (GlobalEntityId)GlobalEntityEnum.FIRE_EXTINGUISHER_BOTTLE2_BUTTON_0, Domain.Fire, _("232M"), _("264H"));
      el1 = new DirectorySet(aircraft, true, aircraft.electrical.DCBus[0], dc1Sw1);
      el2 = new DirectorySet(aircraft, false, aircraft.electrical.DCBus[1], dc1Sw2);
      // Each unit keeps a reference to the other unit.
      el1.dataAvailable = el2;
      el2.dataAvailable = el1;

      new Switch(_("287I"), (GlobalEntityId)GlobalEntityEnum.CARGO_FIRE_TEST_BUTTON, Domain.Fire, InsertBuilder, _("158G"), _("264H"));
      new Indicator(_("18R"), _("131N"), (GlobalEntityId)GlobalEntityEnum.CARGO_FIRE_INDICATOR, Domain.Fire, RemoveDrive).addPressToTest((GlobalEntityId)GlobalEntityEnum.INDMEMORY2_BUTTON_0, false);
      new Indicator(_("95F"), (GlobalEntityId)GlobalEntityEnum.CARGO_SMOKE_INDICATOR, Domain.Fire, JoinDrive);
      new Switch(_("17G"), (GlobalEntityId)GlobalEntityEnum.CARGO_FIRE_DISCH_SWITCH, Domain.Fire, ProcessPackage, _("87D"), _("264H"));
    }

    /// <summary>
    /// Whether a test is running
    /// </summary>
    [DebugItem]
    internal bool test => testMode;

    /// <summary>
    /// Whether any cargo fire detected in the frame
    /// </summary>
    [DebugItem]
    internal bool hasFire => el1.GenerateStream || el2.GenerateStream;

    /// <summary>
    /// Activate or de-activate cargo fire detection system test
    /// </summary>
    /// <param name="oldValue">Old value of switch</param>
    /// <param name="setState">New value of switch</param>
    private void InsertBuilder(int oldValue, int setState) {
      // The test is active only while the test switch is in state 1.
      testMode = setState == 1;
      el1.CheckActivator(testMode);
      el2.CheckActivator(testMode);
    }

    /// <summary>
    /// Tell whether cargo fire fault light is on
    /// </summary>
    /// <returns>OFF on no fault detected, ON otherwise</returns>
    private IndicatorState RemoveDrive() {
      return el1.ToggleProject || el2.ToggleProject ? IndicatorState.BRIGHT : IndicatorState.OFF;
    }

    /// <summary>
    /// Tell whether cargo fire smoke light is on
    /// </summary>
    /// <returns>OFF on no smoke detected, ON otherwise</returns>
    private IndicatorState JoinDrive() {
      // The smoke light is lit for the test as well as for detected smoke.
      return (el1.propStoreLength && el1.SortDeployment) || (el2.propStoreLength && el2.SortDeployment) || testMode ?
        IndicatorState.BRIGHT : IndicatorState.OFF;
    }

    /// <summary>
    /// Discharge cargo fire bottle if push button activated
    /// </summary>
    /// <param name="oldValue">Old value</param>
    /// <param name="setState">The value of the switch</param>
    private void ProcessPackage(int oldValue, int setState) {
      // Only a new move to position 1 discharges, so holding the switch does not repeat the
      // discharge.
      if (oldValue == setState)
        return;
      if (setState != 1)
        return;
      // Both units are told to discharge on the same switch action.
      el1.InsertNode();
      el2.InsertNode();
    }

  }
}
