using System;
using System.Linq;
using CyvoTor;
using BeldaLor;
using static CyvoTor.PanelTexts;

namespace ZenreVio {
  /// <summary>
  /// Electrical meters LCD and failure memory test function.
  /// Shows the readings of the selected AC and DC sources,
  /// displays memorized failures in test mode
  /// and clears them when the maintenance button is held.
  /// </summary>
  internal sealed class ConditionOptions : Element {
    /// <summary>
    /// The test state of the test function exposed on the MAINT Panel DU
    /// </summary>
    private enum TestStateEnum {
      OFF = 0, /// <summary>The fire test function is off</summary>
      NOFAULT = 1, /// <summary>The test shows OK. No failure has been memorised</summary>
      FAULTDISP = 2, /// <summary>the next failure is shown</summary>
      PRESSTOCLEAR = 3, /// <summary>To clear failures the test button needs to be pressed</summary>
      CLEARED = 4  /// <summary>Failures are cleared</summary>
    };

    /// <summary>Memorized failures shown on the MAINT DU</summary>
    private MemoryDictionary[] memory;
    /// <summary>The test state</summary>
    private TestStateEnum testState;
    /// <summary>The current failure to display in the MAINT Panel DU</summary>
    private int faultToShow;
    /// <summary>The AC elements whose readings are shown on the LCD</summary>
    private IElectricElement[] acElements;
    /// <summary>The DC elements whose readings are shown on the LCD</summary>
    private IElectricElement[] dcElements;
    /// <summary>The maintenance button that steps through and clears the memorized failures</summary>
    private ISwitch maintSwitch;
    private ISwitch dcSwitch;
    private ISwitch acSwitch;
    /// <summary>When the test function is enabled</summary>
    private bool testMode;
    /// <summary>The aircraft</summary>
    private PathTree aircraft;
    /// <summary>Button reference time to determine that the button has been keept for 3 seconds</summary>
    private DateTime button;

    /// <summary>Failure raised while failures are memorized</summary>
    private Failure memoryItems;
    /// <summary>A triggered failure of the memory item</summary>
    private ArmedFailure memoryItemsActive;
    /// <summary>Random Hertz to display on the LCD</summary>
    private int hertz;

    /// <summary>
    /// The LCD
    /// </summary>
    public LCD lcd;
    /// <summary>True if test is in progress, false otherwise</summary>
    public bool inDisplayTest => testMode;

    /// <summary>
    /// Gets the index of the first failure in memory
    /// </summary>
    /// <param name="startIndex"></param>
    /// <returns>
    /// Index of first failure in memory
    /// -1 if no failure in memory
    /// </returns>
    private int UnregisterLine(int startIndex) {
      // Linear scan from startIndex; a startIndex at or past the end returns -1 at once.
      while (startIndex < memory.Length) {
        if (memory[startIndex].failure) return startIndex;
        ++startIndex;
      }
      return -1;
    }
    /// <summary>
    /// Clear the memorized failures
    /// </summary>
    private void ListConfig() {
      foreach (MemoryDictionary item in memory)
        item.failure = false;
    }

    /// <summary>
    /// This virtual method processes the memorized failures, the test function
    /// and the MAINT DU fault memorization and clearance
    /// </summary>
    public override void processState() {
      // Set only on the update where the maintenance button goes from held to released, so each
      // press advances the test state once.
      bool detectBottleScore = false; // A release of the maintenance button has been detected
      bool clear = false; // Logic for failure clearance to be activated if true
      //AND if the maintenance button is pressed for more than 3 sec


      // Forget the triggered failure once it is no longer active
      if (!memoryItems.failed)
        if (memoryItemsActive != null)
          memoryItemsActive = null;


      // Triggers the memory failure only once per episode: the previous block dropped the stale
      // trigger, and a non-null trigger blocks a second one.
      if (!memoryItems.failed)
        if (memory.Any(mem => mem.failure) && memoryItemsActive == null)
          // Memorized failures exist, trigger the failure
          memoryItemsActive = memoryItems.softwareTrigger();


      // Memory item test function
      if (maintSwitch.getState() == 1 && button == DateTime.MinValue) {
        // Start count down the clear logic
        button = DateTime.Now;
      } else {
        // Only reached while the button is released or the countdown is already running; it flags
        // a clear once the button has been held more than 3 seconds, before any release.
        if (button != DateTime.MinValue) {
          if (DateTime.Now.Subtract(button).TotalSeconds > 3) {
            if (maintSwitch.getState() == 1) {
              // button is still pressed and hold time expired, so we can clear
              clear = true;
            }

          }
        }
      }

      // On release the countdown is reset to DateTime.MinValue so the next press restarts the 3
      // second timer; a hold over 3 seconds also counts as a clear on release.
      if (maintSwitch.getState() == 0) {
        if (button != DateTime.MinValue) {
          double holdTime = DateTime.Now.Subtract(button).TotalSeconds;
          button = DateTime.MinValue;
          detectBottleScore = true; // button press on maintSwitch detected
          clear = holdTime > 3;
        }
      }

      // The test function runs only with the AC selector in position 6 and the DC selector in
      // position 7; any other position resets the test state to OFF.
      testMode = acSwitch.getState() == 6 && dcSwitch.getState() == 7;
      if (!testMode) {
        testState = TestStateEnum.OFF;
        return;
      }

      // The state advances only on a release or a completed long hold, never on a press.
      switch (testState) {
        case TestStateEnum.OFF:
          if (detectBottleScore) {
            // faultToShow is the first memorized failure, or -1 when there is none, which matches
            // NOFAULT.
            testState = memory.Any(mem => mem.failure) ? TestStateEnum.FAULTDISP : TestStateEnum.NOFAULT;
            faultToShow = UnregisterLine(0);
          }
          break;

        // NOFAULT stays until the selectors leave the test positions, because that is the only
        // path back to OFF.
        case TestStateEnum.NOFAULT:
          break;

        case TestStateEnum.FAULTDISP:
          // Memorized failures are display in the MAINT DU
          if (detectBottleScore) {
            // Steps to the next memorized failure; -1 means the list is done and the clear prompt
            // follows.
            faultToShow = UnregisterLine(faultToShow + 1);
            if (faultToShow < 0)
              testState = TestStateEnum.PRESSTOCLEAR; // Press the MAINT DU FIRE TEST button to clear
          }
          break;

        case TestStateEnum.PRESSTOCLEAR:
          // A hold over 3 seconds clears the triggered failure and resets the memorized flags.
          if (clear) {
            // Clear Failures
            testState = TestStateEnum.CLEARED;
            ListConfig();
            if (memoryItemsActive != null)
              memoryItemsActive.remove();

            memoryItemsActive = null;
          } else {
            // A short press at the clear prompt restarts the display from the first memorized
            // failure.
            if (detectBottleScore) {
              faultToShow = UnregisterLine(0);
              if (faultToShow > -1)
                testState = TestStateEnum.FAULTDISP;
            }
          }
          break;

        case TestStateEnum.CLEARED:
          if (detectBottleScore)
            testState = TestStateEnum.OFF;
          break;
      }
    }
    /// <summary>
    /// This virtual method memorizes active failures and varies the displayed frequency
    /// </summary>
    /// <param name="elapsed">Elapsed seconds since last call</param>
    public override void processSlow(double elapsed) {
      // Memorize failures that became active
      foreach (MemoryDictionary mem in memory)
        mem.computeFail();

      // About one update in ten picks a new displayed frequency of 399, 400 or 401 Hz, since
      // Next(3) returns 0 to 2.
      if (PathTree.parentVersion.Next(10) == 0)
        hertz = 399 + PathTree.parentVersion.Next(3);
    }

    /// <summary>
    /// Manage the failures display on the MAINT DU
    /// </summary>
    internal sealed class MemoryDictionary {
      /// <summary>True if fail, false otherwise</summary>
      public bool failure;
      /// <summary>The failure which is memorized once active</summary>
      public Failure armedFailure;
      /// <summary>A string which contains failure memory title which show in the MAINT DU</summary>
      public string title;
      /// <summary>A string which contains failure memory message which show in the MAINT DU</summary>
      public string message;

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="failure">corresponding to the failure entity</param>
      /// <param name="title">the string content on the MAINT DU failure title</param>
      /// <param name="message">the string content on the MAINT DU failure content</param>
      public MemoryDictionary(Failure failure, string title, string message) {
        this.armedFailure = failure;
        this.title = title;
        this.message = message;
      }

      /// <summary>
      /// If failure become active update the failure state
      /// </summary>
      public void computeFail() {
        // Latching: failure is only ever set to true here, so a failure that ends stays memorized.
        if (armedFailure.failed) failure = true;
      }
    }

    /// <summary>
    /// Indicator lit on ground while failures are memorized
    /// </summary>
    private IndicatorState hasMemorizedFault => (aircraft.onGround && memory.Any(mem => mem.failure)) ? IndicatorState.BRIGHT : IndicatorState.OFF;

    /// <summary>
    /// Content of the meters LCD
    /// </summary>
    /// <param name="unpowered">Content shown without master power</param>
    private LCDContent computeLCD(LCDContent unpowered) {
      if (!aircraft.electrical.masterPower)
        return unpowered;

      // Selector positions inside both element arrays show meter readings; test positions fall
      // outside the arrays and go to the test display.
      if (dcSwitch.getState() < dcElements.Length && acSwitch.getState() < acElements.Length) {
        // Show the readings of the selected sources
        int ampDc = dcSwitch.getState() < 2 ? -1 : (int)Math.Round(dcElements[dcSwitch.getState()].ampere());
        // AC positions 0, 1 and 5 show no current, marked by -1.
        int ampAc = acSwitch.getState() < 2 || acSwitch.getState() == 5 ? -1 : (int)Math.Round(acElements[acSwitch.getState()].ampere());
        // For the battery positions, a positive demand shows the current as negative while
        // charging; otherwise the battery current is shown instead.
        if (dcSwitch.getState() == 2) {
          if (aircraft.electrical.battery.demand > 0)
            ampDc *= -1; // Battery is Charging
          else
            ampDc = (int)aircraft.electrical.battery.ampere();
        }
        if (dcSwitch.getState() == 3) {
          if (aircraft.electrical.auxBattery.demand > 0)
            ampDc *= -1; // Aux Battery is Charging
          else
            ampDc = (int)aircraft.electrical.auxBattery.ampere();
        }
        return new LCDContent(new[] {
            ampDc, -1,
            acElements[acSwitch.getState()].voltage() > 0 ? hertz : -1,
            (int)dcElements[dcSwitch.getState()].voltage(), ampAc,
            (int)acElements[acSwitch.getState()].voltage()
        }, null, new[] {
            new[] { ampDc == -1 ? "" : ampDc.ToString(), acElements[acSwitch.getState()].voltage() > 0 ? hertz.ToString() : "" },
            null,
            null,
            new[] { dcElements[dcSwitch.getState()].voltage().ToString(), ampAc == -1 ? "" : ampAc.ToString(), acElements[acSwitch.getState()].voltage().ToString() }
        });
      }

      // Selector positions beyond the meters display the test function
      if (testMode) {
        string t1 = "";
        string t3 = "";
        string t5 = "";
        switch (testState) {
          case TestStateEnum.NOFAULT:
            t1 = _("350D");
            t3 = _("266A");
            break;
          case TestStateEnum.FAULTDISP:
            // Guards the array index in case faultToShow is out of range; the state falls back to
            // OFF and blank lines are shown.
            if (faultToShow < 0 || faultToShow >= memory.Length) {
              // Something wrong happened, reset to off
              testState = TestStateEnum.OFF;
              break;
            }
            t1 = memory[faultToShow].title;
            t3 = memory[faultToShow].message;
            // The extra line appears when the memorized failure is no longer active.
            if (!memory[faultToShow].armedFailure.failed) t5 = _("103G");
            break;
          case TestStateEnum.PRESSTOCLEAR:
            t1 = _("350T");
            t3 = _("350K");
            break;
          case TestStateEnum.CLEARED:
            t1 = _("350R");
            t3 = "";
            break;
        }
        return new LCDContent(null, null, new[] {
          new[] { t1 },
          null,
          null,
          new[] { t3, t5 }
        });
      }

      return new LCDContent();
    }
  }
}
