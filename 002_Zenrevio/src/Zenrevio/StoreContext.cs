/*
 * Drives a time and stopwatch display from three Stopwatch instances: a manual clock that runs
 * from a settable base time, a long-running elapsed timer, and a chrono timer shown in its place
 * on demand. Mode counters choose between time and day/month/year views, between the manual and
 * the externally supplied current time, and which field is being edited. The constructor builds
 * output, switch, encoder and gate objects, each given a delegate to a private method here. Switch
 * and encoder callbacks change timers and modes, numeric callbacks return fields cached by
 * ClearConnection and FindBuilder, and gate callbacks return label flags. The cached fields only
 * change when processState or ListAssistant runs.
 */
using System;
using System.Linq;
using BeldaLor;
using CyvoTor;
using ObdeTro;

namespace ZenreVio
{
    internal sealed class StoreContext : Element
    {
        /// <summary>
        /// Base that manualClock adds manual.Elapsed to; FormatActivity edits this value rather
        /// than the stopwatch, so the shown manual time jumps while the stopwatch count is
        /// untouched.
        /// </summary>
        private System.DateTime manualBase;
        /// <summary>
        /// Not started by the constructor; only BatchBuildAssembly starts, stops and resets it, and
        /// it is shown as minutes:seconds while showElapsed is false.
        /// </summary>
        private System.Diagnostics.Stopwatch chrono;
        /// <summary>
        /// Started in the constructor and shown as hours:minutes while showElapsed is true;
        /// UncheckImage, DetachConnection and ListOutline control it.
        /// </summary>
        private System.Diagnostics.Stopwatch elapsed;
        /// <summary>
        /// Stopped by AddDomain on entering setup and restarted on leaving it (AddDomain wrap or
        /// InsertNetwork), so the manual time does not advance while a field is being edited.
        /// </summary>
        private System.Diagnostics.Stopwatch manual;
        private bool showElapsed;
        /// <summary>
        /// Cycles 0..3 through InsertNetwork: odd values select the day/month/year view, values of
        /// 2 or more select the manual clock, so 3 means manual clock showing the date.
        /// </summary>
        private int dateTimeMode;
        /// <summary>
        /// 0 means not editing; otherwise the field being edited: 1 hour, 2 minute in the time
        /// view, or 1 day, 2 month, 3 year in the date view.
        /// </summary>
        private int setupMode;
        /// <summary>
        /// Cached upper field values from the last ClearConnection; -1 marks a field left blank
        /// (not shown, or blanked while flashing).
        /// </summary>
        private int upperLeft;
        private int upperRight;
        /// <summary>
        /// Cached lower field values from the last FindBuilder, read back by OpenComponent and
        /// ConnectClient.
        /// </summary>
        private int lowerLeft;
        private int lowerRight;
        /// <summary>
        /// parentVersion selects which of two GlobalEntityEnum values each control uses;
        /// propStoreLength goes to the base constructor and prefixes every control name except the
        /// one at the second switch, whose suffix also depends on parentVersion.
        /// </summary>
        public StoreContext(bool parentVersion, string propStoreLength) : base(propStoreLength)
        {
          this.chrono = new System.Diagnostics.Stopwatch();
          this.manualBase = System.DateTime.Now;
          this.elapsed = new System.Diagnostics.Stopwatch();
          this.manual = new System.Diagnostics.Stopwatch();
          this.showElapsed = true;
          // The four numeric outputs read upperLeft, upperRight, lowerLeft and lowerRight through
          // the callbacks below, so they show whatever the last refresh cached.
          new NumericalOutput(propStoreLength + NetworkConverter.AttachTemplate(151832), Domain.MIP, new NumericalOutput.calculateValue(this.RemoveMenu));
          new NumericalOutput(propStoreLength + NetworkConverter.AttachTemplate(151865), Domain.MIP, new NumericalOutput.calculateValue(this.ListAspect));
          new NumericalOutput(propStoreLength + NetworkConverter.AttachTemplate(151900), Domain.MIP, new NumericalOutput.calculateValue(this.OpenComponent));
          new NumericalOutput(propStoreLength + NetworkConverter.AttachTemplate(151933), Domain.MIP, new NumericalOutput.calculateValue(this.ConnectClient));
          // This switch and the next one both end in BatchBuildAssembly, so either steps the
          // chrono cycle.
          new Switch(propStoreLength + NetworkConverter.AttachTemplate(151968), parentVersion ? GlobalEntityEnum.a737_tgt_circuitbreaker_chron : GlobalEntityEnum.a737_tgt_circuitbreaker_chron_det, Domain.MIP, new Switch.onChange(this.OpenEditor), new string[2]
          {
            NetworkConverter.AttachTemplate(19199),
            NetworkConverter.AttachTemplate(36678)
          });
          new Switch(NetworkConverter.AttachTemplate(151977) + (parentVersion ? NetworkConverter.AttachTemplate(19717) : NetworkConverter.AttachTemplate(19732)), parentVersion ? GlobalEntityEnum.a737_tgt_mip_stopwatch_chron_sel : GlobalEntityEnum.a737_tgt_mip_stopwatch_et_sel, Domain.MIP, new Switch.onChange(this.CleanOutline), new string[2]
          {
            NetworkConverter.AttachTemplate(19199),
            NetworkConverter.AttachTemplate(36678)
          });
          // Three-position switch: UncheckImage maps positions 0, 1 and 2 to start, stop and reset
          // of the elapsed timer.
          new Switch(propStoreLength + NetworkConverter.AttachTemplate(151990), parentVersion ? GlobalEntityEnum.a737_tgt_mip_stopwatch_startstop_fo : GlobalEntityEnum.a737_tgt_mip_stopwatch_startstop_co, Domain.MIP, new Switch.onChange(this.UncheckImage), new string[3]
          {
            NetworkConverter.AttachTemplate(152027),
            NetworkConverter.AttachTemplate(152034),
            NetworkConverter.AttachTemplate(125169)
          });
          new Switch(propStoreLength + NetworkConverter.AttachTemplate(152043), parentVersion ? GlobalEntityEnum.a737_tgt_mip_stopwatch_upper_clear_fo : GlobalEntityEnum.a737_tgt_mip_stopwatch_upper_clear_co, Domain.MIP, new Switch.onChange(this.DetachConnection), new string[2]
          {
            NetworkConverter.AttachTemplate(19199),
            NetworkConverter.AttachTemplate(36678)
          });
          new Switch(propStoreLength + NetworkConverter.AttachTemplate(152050), parentVersion ? GlobalEntityEnum.a737_tgt_mip_stopwatch_side_clear_fo : GlobalEntityEnum.a737_tgt_mip_stopwatch_side_clear_co, Domain.MIP, new Switch.onChange(this.ListOutline), new string[2]
          {
            NetworkConverter.AttachTemplate(19199),
            NetworkConverter.AttachTemplate(36678)
          });
          new Switch(propStoreLength + NetworkConverter.AttachTemplate(152063), parentVersion ? GlobalEntityEnum.a737_tgt_mip_stopwatch_upper_select_fo : GlobalEntityEnum.a737_tgt_mip_stopwatch_upper_select_co, Domain.MIP, new Switch.onChange(this.InsertNetwork), new string[2]
          {
            NetworkConverter.AttachTemplate(19199),
            NetworkConverter.AttachTemplate(36678)
          });
          new Switch(propStoreLength + NetworkConverter.AttachTemplate(152084), parentVersion ? GlobalEntityEnum.a737_tgt_mip_stopwatch_side_select_fo : GlobalEntityEnum.a737_tgt_mip_stopwatch_side_select_co, Domain.MIP, new Switch.onChange(this.FreePane), new string[2]
          {
            NetworkConverter.AttachTemplate(19199),
            NetworkConverter.AttachTemplate(36678)
          });
          new Switch(propStoreLength + NetworkConverter.AttachTemplate(152089), parentVersion ? GlobalEntityEnum.a737_tgt_mip_stopwatch_upper_adjust_fo : GlobalEntityEnum.a737_tgt_mip_stopwatch_upper_adjust_co, Domain.MIP, new Switch.onChange(this.ExitStream), new string[2]
          {
            NetworkConverter.AttachTemplate(19199),
            NetworkConverter.AttachTemplate(36678)
          });
          // The encoder's value reaches FormatActivity unchanged, while the select and adjust
          // switches above step by fixed +1 and -1.
          new IOEncoder(propStoreLength + NetworkConverter.AttachTemplate(115387), parentVersion ? GlobalEntityEnum.a737_tgt_circuitbreaker_chron_cap : GlobalEntityEnum.a737_tgt_circuitbreaker_chron_cap_det, Domain.MIP, new IOEncoder.onChangeDelegate(this.OpenCondition));
          new Switch(propStoreLength + NetworkConverter.AttachTemplate(152094), parentVersion ? GlobalEntityEnum.a737_tgt_mip_stopwatch_lower_select_fo : GlobalEntityEnum.a737_tgt_mip_stopwatch_lower_select_co, Domain.MIP, new Switch.onChange(this.AddDomain), new string[2]
          {
            NetworkConverter.AttachTemplate(19199),
            NetworkConverter.AttachTemplate(36678)
          });
          // Each gate gets a bool callback that returns one of the label flags below.
          new IOGate(propStoreLength + NetworkConverter.AttachTemplate(152103), Domain.MIP, parentVersion ? GlobalEntityEnum.KPIT_Fail_ET_ShowElapsed : GlobalEntityEnum.KPIT_Success_ET_ShowElapsed, new IOGate.calculateState(this.ViewServer));
          new IOGate(propStoreLength + NetworkConverter.AttachTemplate(152124), Domain.MIP, parentVersion ? GlobalEntityEnum.KPIT_Fail_ET_ShowCR : GlobalEntityEnum.KPIT_Success_ET_ShowCR, new IOGate.calculateState(this.OpenProject));
          new IOGate(propStoreLength + NetworkConverter.AttachTemplate(152147), Domain.MIP, parentVersion ? GlobalEntityEnum.KPIT_Fail_ET_HOLD : GlobalEntityEnum.KPIT_Success_ET_HOLD, new IOGate.calculateState(this.BuildBitmap));
          new IOGate(propStoreLength + NetworkConverter.AttachTemplate(152170), Domain.MIP, parentVersion ? GlobalEntityEnum.KPIT_Fail_ET_RUN : GlobalEntityEnum.KPIT_Success_ET_RUN, new IOGate.calculateState(this.ClearToolbox));
          new IOGate(propStoreLength + NetworkConverter.AttachTemplate(152193), Domain.MIP, parentVersion ? GlobalEntityEnum.KPIT_Fail_ET_Local : GlobalEntityEnum.KPIT_Success_ET_Local, new IOGate.calculateState(this.AddOutline));
          new IOGate(propStoreLength + NetworkConverter.AttachTemplate(152218), Domain.MIP, parentVersion ? GlobalEntityEnum.KPIT_Fail_ET_UTC : GlobalEntityEnum.KPIT_Success_ET_UTC, new IOGate.calculateState(this.BatchBuildXmlFile));
          new IOGate(propStoreLength + NetworkConverter.AttachTemplate(152241), Domain.MIP, parentVersion ? GlobalEntityEnum.KPIT_Fail_ET_UTCMAN : GlobalEntityEnum.KPIT_Success_ET_UTCMAN, new IOGate.calculateState(this.TestPciture));
          new IOGate(propStoreLength + NetworkConverter.AttachTemplate(152266), Domain.MIP, parentVersion ? GlobalEntityEnum.KPIT_Fail_ET_D_M : GlobalEntityEnum.KPIT_Success_ET_D_M, new IOGate.calculateState(this.OpenOptions));
          // Starting manual here makes manualClock advance from construction time; chrono stays
          // stopped, matching showElapsed being true.
          this.manual.Start();
          this.elapsed.Start();
        }

        /// <summary>
        /// True in even seconds, so it alternates each second; outside setup it switches the date
        /// view between day/month and year.
        /// </summary>
        private bool flash
        {
          get
          {
            return System.DateTime.Now.Second % 2 == 0;
          }
        }

        /// <summary>
        /// True during the first 200 ms of every second; ClearConnection uses it to blank the field
        /// being edited.
        /// </summary>
        private bool flash2
        {
          get
          {
            return System.DateTime.Now.Millisecond < 200;
          }
        }

        private bool inSetup
        {
          get
          {
            return this.setupMode != 0;
          }
        }

        private bool timeLabel
        {
          get
          {
            // True for dateTimeMode 0 and 2, the time views of the current and manual clocks.
            return this.dateTimeMode % 2 == 0;
          }
        }

        private bool crLabel
        {
          get
          {
            return !this.showElapsed;
          }
        }

        private bool etLabel
        {
          get
          {
            return this.showElapsed;
          }
        }

        private bool runLabel
        {
          get
          {
            return this.elapsed.IsRunning;
          }
        }

        private bool holdLabel
        {
          get
          {
            return !this.elapsed.IsRunning;
          }
        }

        private bool utcLabel
        {
          get
          {
            // Only for the current-time modes 0 and 1, and only when the mip_universal_clock_label
            // setup item is nonzero; the manual modes never set it.
            if (this.dateTimeMode < 2)
              return OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.mip_universal_clock_label) != 0;
            return false;
          }
        }

        private bool manLabel
        {
          get
          {
            return this.dateTimeMode >= 2;
          }
        }

        private bool dayMonth
        {
          get
          {
            return this.dateTimeMode % 2 == 1;
          }
        }

        /// <summary>
        /// Outside setup it is on during even seconds of the date view; in setup it stays on while
        /// day (1) or month (2) is edited, so the field does not switch to the year while being
        /// changed.
        /// </summary>
        private bool dayMonthLabel
        {
          get
          {
            if (!this.inSetup)
              return this.dayMonth && this.flash;
            if (this.dayMonth)
              return this.setupMode < 3;
            return false;
          }
        }

        /// <summary>
        /// Mirror of dayMonthLabel: odd seconds outside setup, and only setupMode 3 (year editing)
        /// in setup.
        /// </summary>
        private bool yearLabel
        {
          get
          {
            if (!this.inSetup)
              return this.dayMonth && !this.flash;
            if (this.dayMonth)
              return this.setupMode == 3;
            return false;
          }
        }

        private System.DateTime manualClock
        {
          get
          {
            // For example a base of 10:00 with manual.Elapsed of five minutes gives 10:05; adding
            // Elapsed keeps the manual time running without storing it.
            return this.manualBase.Add(this.manual.Elapsed);
          }
        }

        private int hand
        {
          get
          {
            // Seconds component (0..59) of the chrono while it is displayed, otherwise 0.
            return !this.showElapsed ? this.chrono.Elapsed.Seconds : 0;
          }
        }

        /// <summary>
        /// Three-press cycle: from the elapsed view it starts the chrono and shows it; a press
        /// while it runs stops it and keeps it shown; the next press resets it and returns to the
        /// elapsed view.
        /// </summary>
        private void BatchBuildAssembly()
        {
          if (!this.showElapsed)
          {
            if (this.chrono.IsRunning)
            {
              this.chrono.Stop();
              return;
            }
            this.chrono.Reset();
            this.showElapsed = true;
          }
          else
          {
            this.chrono.Start();
            this.showElapsed = false;
          }
        }

        /// <summary>
        /// Both calls refresh the cached fields; the strings they return are discarded here.
        /// </summary>
        public override void processState()
        {
            this.ClearConnection();
            this.FindBuilder();
        }

        /// <summary>
        /// Steps the field chosen by setupMode by parentVersion and does nothing outside setup.
        /// Each field wraps within its own range without carrying: hour 23 plus 1 adds -23 hours
        /// and gives hour 0 on the same day, and minute 0 minus 1 adds 59 minutes. Time view uses
        /// setupMode 1 for hours and any other value for minutes; date view uses 1 for days, 2 for
        /// months and anything else for years.
        /// </summary>
        private void FormatActivity(int parentVersion)
        {
          if (!this.inSetup)
            return;
          if (this.timeLabel)
          {
            if (this.setupMode == 1)
            {
              if (parentVersion > 0 && this.manualClock.Hour == 23)
              {
                this.manualBase = this.manualBase.AddHours(-23.0);
                return;
              }
              if (parentVersion < 0 && this.manualClock.Hour == 0)
              {
                this.manualBase = this.manualBase.AddHours(23.0);
                return;
              }
              this.manualBase = this.manualBase.AddHours((double) parentVersion);
            }
            else
            {
              if (parentVersion > 0 && this.manualClock.Minute == 59)
              {
                this.manualBase = this.manualBase.AddMinutes(-59.0);
                return;
              }
              if (parentVersion < 0 && this.manualClock.Minute == 0)
              {
                this.manualBase = this.manualBase.AddMinutes(59.0);
                return;
              }
              this.manualBase = this.manualBase.AddMinutes((double) parentVersion);
            }
          }
          else
          {
            if (this.setupMode == 1)
            {
              int day = this.manualClock.Day;
              // flag is true when the step would leave the current month; then the day wraps
              // instead: on day 31 of a 31-day month, +1 adds -30 days and lands on day 1, and
              // from day 1, -1 adds 30 days and lands on day 31.
              bool flag = this.manualClock.Month != this.manualClock.AddDays((double) parentVersion).Month;
              if (parentVersion > 0 & flag)
              {
                this.manualBase = this.manualBase.AddDays((double) (-day + 1));
                return;
              }
              if (parentVersion < 0 & flag)
              {
                this.manualBase = this.manualBase.AddDays((double) (System.DateTime.DaysInMonth(this.manualClock.Year, this.manualClock.Month) - 1));
                return;
              }
              this.manualBase = this.manualBase.AddDays((double) parentVersion);
              return;
            }
            if (this.setupMode == 2)
            {
              // Month 12 plus 1 adds -11 months and gives month 1 of the same year; AddMonths
              // keeps the day inside the target month's length.
              if (parentVersion > 0 && this.manualClock.Month == 12)
              {
                this.manualBase = this.manualBase.AddMonths(-11);
                return;
              }
              if (parentVersion < 0 && this.manualClock.Month == 1)
              {
                this.manualBase = this.manualBase.AddMonths(11);
                return;
              }
              this.manualBase = this.manualBase.AddMonths(parentVersion);
              return;
            }
            // Years have no wrap.
            this.manualBase = this.manualBase.AddYears(parentVersion);
          }
        }

        /// <summary>
        /// Builds the upper text from manualClock in the manual modes, otherwise from
        /// PathTree.EditClient.currentTime(). The date view shows day and month in the
        /// dayMonthLabel phase and the year otherwise (upperLeft stays -1); the time view shows
        /// hour and minute. It also sets upperLeft and upperRight, which is why processState calls
        /// it.
        /// </summary>
        private string ClearConnection()
        {
            System.DateTime time = this.manLabel ? this.manualClock : PathTree.EditClient.currentTime();
            string amName;
            string pmName;
            string dayname;
            string shortTimeString;
            int left = -1;
            int right = -1;
            if (this.dayMonth)
            {
              shortTimeString = NetworkConverter.AttachTemplate(7751);
              if (this.dayMonthLabel)
              {
                amName = time.ToString(NetworkConverter.AttachTemplate(151776));
                pmName = time.ToString(NetworkConverter.AttachTemplate(151781));
                dayname = "";
                left = time.Day;
                right = time.Month;
              }
              else
              {
                amName = pmName = "";
                dayname = time.ToString(NetworkConverter.AttachTemplate(151786));
                right = time.Year;
              }
            }
            else
            {
              amName = time.ToString(NetworkConverter.AttachTemplate(151795));
              pmName = time.ToString(NetworkConverter.AttachTemplate(151800));
              dayname = "";
              shortTimeString = NetworkConverter.AttachTemplate(12210);
              left = time.Hour;
              right = time.Minute;
            }
            // During flash2 the field being edited is blanked and its numeric value set to -1:
            // case 1 the left field, case 2 the right field, case 3 the year. With setupMode 0
            // nothing is blanked.
            if (this.flash2)
            {
              switch (this.setupMode)
              {
                case 1:
                  amName = NetworkConverter.AttachTemplate(80114);
                  left = -1;
                  break;
                case 2:
                  pmName = NetworkConverter.AttachTemplate(80114);
                  right = -1;
                  break;
                case 3:
                  dayname = "";
                  right = -1;
                  break;
              }
            }
            this.upperLeft = left;
            this.upperRight = right;
            return string.Concat(amName, shortTimeString, pmName, dayname);
        }

        /// <summary>
        /// Elapsed view gives hours and minutes; chrono view gives minutes and seconds. These are
        /// TimeSpan components, not totals: 25 elapsed hours show Hours 1.
        /// </summary>
        private string FindBuilder()
        {
          if (this.showElapsed)
          {
            System.TimeSpan elapsed = this.elapsed.Elapsed;
            this.lowerLeft = elapsed.Hours;
            this.lowerRight = elapsed.Minutes;
            return string.Format(NetworkConverter.AttachTemplate(151805), (object) elapsed.Hours, (object) elapsed.Minutes);
          }
          System.TimeSpan timeSpan = this.chrono.Elapsed;
          this.lowerLeft = timeSpan.Minutes;
          this.lowerRight = timeSpan.Seconds;
          return string.Format(NetworkConverter.AttachTemplate(151805), (object) timeSpan.Minutes, (object) timeSpan.Seconds);
        }

        /// <summary>
        /// Returns upper and lower text and refreshes the cached numeric fields as a side effect.
        /// </summary>
        public string[] ListAssistant()
        {
            return new string[2]
            {
                this.ClearConnection(),
                this.FindBuilder()
            };
        }

        /// <summary>
        /// Callers depend on positions; etLabel appears at both index 1 and index 9.
        /// </summary>
        public bool[] ReduceForm()
        {
            return new bool[10]
            {
                timeLabel,
                etLabel,
                crLabel,
                runLabel,
                holdLabel,
                utcLabel,
                manLabel,
                dayMonthLabel,
                yearLabel,
                etLabel
            };
        }

        internal double[] UnregisterToolbar()
        {
          return new double[1]
          {
            (double) this.hand
          };
        }

        /// <summary>
        /// The four numeric callbacks always report 1 through the out parameter and return the
        /// cached field, which may be -1 when blank.
        /// </summary>
        private double RemoveMenu(out int parentVersion)
        {
          parentVersion = 1;
          return (double) this.upperLeft;
        }

        private double ListAspect(out int parentVersion)
        {
          parentVersion = 1;
          return (double) this.upperRight;
        }

        private double OpenComponent(out int parentVersion)
        {
          parentVersion = 1;
          return (double) this.lowerLeft;
        }

        private double ConnectClient(out int parentVersion)
        {
          parentVersion = 1;
          return (double) this.lowerRight;
        }

        /// <summary>
        /// Returns when both values are equal and acts only when the second one is 1; CleanOutline
        /// behaves the same way.
        /// </summary>
        private void OpenEditor(int parentVersion, int propStoreLength)
        {
          if (parentVersion == propStoreLength)
            return;
          if (propStoreLength == 1)
            this.BatchBuildAssembly();
        }

        private void CleanOutline(int parentVersion, int propStoreLength)
        {
          if (parentVersion == propStoreLength)
            return;
          if (propStoreLength == 1)
            this.BatchBuildAssembly();
        }

        /// <summary>
        /// Acts on the second value alone, with no equality check; Reset also stops the timer, so
        /// after position 2 it stays at zero until position 0 starts it again.
        /// </summary>
        private void UncheckImage(int parentVersion, int propStoreLength)
        {
          switch (propStoreLength)
          {
            case 0:
              if (this.elapsed.IsRunning)
                break;
              this.elapsed.Start();
              break;
            case 1:
              if (!this.elapsed.IsRunning)
                break;
              this.elapsed.Stop();
              break;
            case 2:
              this.elapsed.Reset();
              break;
          }
        }

        private void DetachConnection(int parentVersion, int propStoreLength)
        {
          // Like the handlers below, acts only when the values differ and the second one is 1;
          // each such change toggles the elapsed timer between running and held.
          if (parentVersion == propStoreLength || propStoreLength != 1)
            return;
          if (this.elapsed.IsRunning)
            this.elapsed.Stop();
          else
            this.elapsed.Start();
        }

        private void ListOutline(int parentVersion, int propStoreLength)
        {
          if (parentVersion == propStoreLength || propStoreLength != 1)
            return;
          // Reset stops as well as zeroes, so the timer holds at zero until started again.
          this.elapsed.Reset();
        }

        /// <summary>
        /// Leaves any edit, restarting manual if it was paused, then advances dateTimeMode through
        /// 0, 1, 2, 3 and back to 0.
        /// </summary>
        private void InsertNetwork(int parentVersion, int propStoreLength)
        {
          if (parentVersion == propStoreLength || propStoreLength != 1)
            return;
          if (this.inSetup)
            this.manual.Start();
          this.setupMode = 0;
          ++this.dateTimeMode;
          if (this.dateTimeMode != 4)
            return;
          this.dateTimeMode = 0;
        }

        /// <summary>
        /// Steps the edited field up by one; FormatActivity ignores it outside setup.
        /// </summary>
        private void FreePane(int parentVersion, int propStoreLength)
        {
          if (parentVersion == propStoreLength || propStoreLength != 1)
            return;
          this.FormatActivity(1);
        }

        /// <summary>
        /// Steps the edited field down by one.
        /// </summary>
        private void ExitStream(int parentVersion, int propStoreLength)
        {
          if (parentVersion == propStoreLength || propStoreLength != 1)
            return;
          this.FormatActivity(-1);
        }

        private void OpenCondition(int parentVersion)
        {
          this.FormatActivity(parentVersion);
        }

        /// <summary>
        /// Only in the manual modes (dateTimeMode 2 or 3). The first press pauses manual and enters
        /// setup, and each press moves to the next field: time view 1, 2 then back to 0, date view
        /// 1, 2, 3 then back to 0. Returning to 0 restarts manual.
        /// </summary>
        private void AddDomain(int parentVersion, int propStoreLength)
        {
          if (parentVersion == propStoreLength || propStoreLength != 1 || !this.manLabel)
            return;
          if (this.setupMode == 0)
            this.manual.Stop();
          int num = this.dayMonth ? 4 : 3;
          StoreContext storeContext = this;
          int num1 = storeContext.setupMode + 1;
          storeContext.setupMode = num1;
          if (num1 != num)
            return;
          this.setupMode = 0;
          this.manual.Start();
        }

        /// <summary>
        /// The gate callbacks from here on return the corresponding display flag at the moment they
        /// are asked.
        /// </summary>
        private bool ViewServer()
        {
          return this.showElapsed;
        }

        private bool OpenProject()
        {
          return this.crLabel;
        }

        private bool BuildBitmap()
        {
          return this.holdLabel;
        }

        private bool ClearToolbox()
        {
          return this.runLabel;
        }

        private bool AddOutline()
        {
          return this.timeLabel;
        }

        private bool BatchBuildXmlFile()
        {
          return this.utcLabel;
        }

        private bool TestPciture()
        {
          return this.yearLabel;
        }

        private bool OpenOptions()
        {
          return this.dayMonthLabel;
        }
    }
}
