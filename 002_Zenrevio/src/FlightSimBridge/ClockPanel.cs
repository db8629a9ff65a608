/*
 * Builds one side's clock panel, captain or first officer depending on the constructor flag. It
 * creates display readers, buttons, an encoder and label lights, each wired to a handler method of
 * this class. Timer state lives in a mode enum and three stopwatches. The label callbacks read
 * that state through small properties, so each light follows the current mode or stopwatch and is
 * never set directly.
 */
using System;
using System.Diagnostics;
using System.ServiceModel;
using ObdeTro;

namespace FlightSimBridge {
    internal partial class ClockPanel : BaseSystem {
        // Definitions

        private enum TimerMode {
            /// <summary>
            /// None is a separate state. The CHR light checks only for Chrono and the ET light only
            /// for Elapsed, so with None neither of them is lit.
            /// </summary>
            None, Chrono, Elapsed
        }

        // VARIABLES

        private TimerMode timerMode;
        private int currentSelection;
        /// <summary>
        /// Zero means no adjustment is in progress. Any nonzero value makes IsAdjusting true.
        /// </summary>
        private int adjustSelection;
        private bool isCaptain; // Captain = true
        private ChronoDisplayMode upperDisplayMode;
        private ChronoDisplayMode lowerDisplayMode;
        private int editIndex;
        private int editValueA;
        private int editValueB;
        private int editValueC;

        /// <summary>
        /// Initialised from DateTime.Now, which is local time, when the panel object is created.
        /// </summary>
        private DateTime setDateTime = DateTime.Now;

        /// <summary>
        /// chronoWatch backs IsChronoRunning, and elapsedWatch backs IsElapsedRunning and the RUN
        /// light. Each reports running only between a Start and a later Stop or Reset.
        /// </summary>
        private Stopwatch chronoWatch = new Stopwatch();
        private Stopwatch elapsedWatch = new Stopwatch();
        /// <summary>
        /// uptimeWatch is started once, as the last step of the constructor. No other code here
        /// stops or resets it.
        /// </summary>
        private Stopwatch uptimeWatch = new Stopwatch();

        /// <summary>
        /// The lambda looks up AircraftModel.Current each time it is invoked, so clock power is
        /// read at check time rather than when the field is initialised.
        /// </summary>
        private readonly PowerCondition powerCondition = new PowerCondition(2, () => AircraftModel.Current.Systems.ClockPower.IsAvailable());

        private bool IsChronoRunning {
            get { return chronoWatch.IsRunning; }
        }

        private bool IsAdjusting {
            get { return adjustSelection != 0; }
        }

        private bool IsChronoMode {
            get { return timerMode == TimerMode.Chrono; }
        }

        private bool IsElapsedMode {
            get { return timerMode == TimerMode.Elapsed; }
        }

        private bool IsElapsedRunning {
            get { return elapsedWatch.IsRunning; }
        }


        // Constructor

        public ClockPanel(bool captain, string name) : base(name) {
            // The entity lookups below use the captain parameter directly. Each one picks the L or
            // captain entity when it is true and the R or first officer entity when it is false.
            isCaptain = captain;

            // Display readers are named by appending to the panel name. For example, the name
            // "Clock L" gives "Clock L 7seg upper left".
            new ControlBinding(name + " 7seg upper left", Availability.Always, ReadUpperLeft);
            new ControlBinding(name + " 7seg upper right", Availability.Always, ReadUpperRight);
            new ControlBinding(name + " 7seg lower left", Availability.Always, ReadLowerLeft);
            new ControlBinding(name + " 7seg lower right", Availability.Always, ReadLowerRight);

            new ControlBinding(name + " upper display mode", Availability.Always, ReadUpperMode);
            new ControlBinding(name + " lower display mode", Availability.Always, ReadLowerMode);

            new ButtonControl(name + " CHR", EntityLookup.Get(captain ? GlobalEntityEnum.CDU_L_R1C2 : GlobalEntityEnum.CDU_R_R1C2), Availability.Always, OnChrPressed, new string[] { "Normal", "Pushed" });
            // This is the only button whose name does not start with the panel name. It is always
            // "Clock Captain" or "Clock F/O", depending on the flag.
            new ButtonControl("Clock " + (captain ? "Captain" : "F/O"), EntityLookup.Get(captain ? GlobalEntityEnum.CLOCK_CAPTAIN : GlobalEntityEnum.CLOCK_F_O), Availability.Always, OnClockPressed, new string[] { "Normal", "Pushed" });
            // This control takes three states, Run, Hold and Reset, where the other buttons have
            // the two states Normal and Pushed.
            new ButtonControl(name + " alternate control", EntityLookup.Get(captain ? GlobalEntityEnum.CLOCK_CAPTAIN_ALTERNATE_INFORMATION : GlobalEntityEnum.CLOCK_F_O_ALTERNATE_INFORMATION), Availability.Always, OnAlternateControl, new string[] { "Run", "Hold", "Reset" });
            new ButtonControl(name + " ET", EntityLookup.Get(captain ? GlobalEntityEnum.CDU_L_R6C2 : GlobalEntityEnum.CDU_R_R6C2), Availability.Always, OnEtPressed, new string[] { "Normal", "Pushed" });
            new ButtonControl(name + " RESET", EntityLookup.Get(captain ? GlobalEntityEnum.CDU_L_R1C4 : GlobalEntityEnum.CDU_R_R1C4), Availability.Always, OnResetPressed, new string[] { "Normal", "Pushed" });
            new ButtonControl(name + " Date/Time", EntityLookup.Get(captain ? GlobalEntityEnum.CDU_L_R3C4 : GlobalEntityEnum.CDU_R_R3C4), Availability.Always, OnDateTimePressed, new string[] { "Normal", "Pushed" });
            new ButtonControl(name + " +", EntityLookup.Get(captain ? GlobalEntityEnum.CDU_L_R5C4 : GlobalEntityEnum.CDU_R_R5C4), Availability.Always, OnPlusPressed, new string[] { "Normal", "Pushed" });
            new ButtonControl(name + " -", EntityLookup.Get(captain ? GlobalEntityEnum.CDU_L_R6C4 : GlobalEntityEnum.CDU_R_R6C4), Availability.Always, OnMinusPressed, new string[] { "Normal", "Pushed" });

            // The encoder's rotation value goes to OnEncoder, which passes it on to HandleEncoder
            // unchanged.
            new EncoderControl(name + " encoder", EntityLookup.Get(captain ? GlobalEntityEnum.CDU_PULL_CAPTAIN : GlobalEntityEnum.CDU_PULL_F_O), Availability.Always, OnEncoder);

            new ButtonControl(name + " SET", EntityLookup.Get(captain ? GlobalEntityEnum.CDU_L_R6C3 : GlobalEntityEnum.CDU_R_R6C3), Availability.Always, OnSetPressed, new string[] { "Normal", "Pushed" });

            // These label names put two spaces between the panel name and the word "label".
            // Anything that matches these controls by name has to include both spaces.
            new LabelControl(name + "  label ET", Availability.Always, EntityLookup.Get(captain ? GlobalEntityEnum.CDU_L_R6C1_ELAPSED : GlobalEntityEnum.CDU_R_R6C1_ELAPSED), IsEtLabelLit);
            new LabelControl(name + "  label CHR", Availability.Always, EntityLookup.Get(captain ? GlobalEntityEnum.CDU_L_R1C1_CHRONO : GlobalEntityEnum.CDU_R_R1C1_CHRONO), IsChrLabelLit);
            new LabelControl(name + "  label HLD", Availability.Always, EntityLookup.Get(captain ? GlobalEntityEnum.CDU_L_R2C1_CHRONO_HOLD : GlobalEntityEnum.CDU_R_R2C1_CHRONO_HOLD), IsHldLabelLit);
            new LabelControl(name + "  label RUN", Availability.Always, EntityLookup.Get(captain ? GlobalEntityEnum.CDU_L_R2C2_CHRONO_RUN : GlobalEntityEnum.CDU_R_R2C2_CHRONO_RUN), IsRunLabelLit);
            new LabelControl(name + "  label TIME", Availability.Always, EntityLookup.Get(captain ? GlobalEntityEnum.CDU_L_R3C1 : GlobalEntityEnum.CDU_R_R3C1), IsTimeLabelLit);
            new LabelControl(name + "  label UTC", Availability.Always, EntityLookup.Get(captain ? GlobalEntityEnum.CDU_L_R3C2 : GlobalEntityEnum.CDU_R_R3C2), IsUtcLabelLit);
            new LabelControl(name + "  label YEAR", Availability.Always, EntityLookup.Get(captain ? GlobalEntityEnum.CDU_L_R3C1_RECALL : GlobalEntityEnum.CDU_R_R3C1_RECALL), IsYearLabelLit);
            new LabelControl(name + "  label DAY MONTH", Availability.Always, EntityLookup.Get(captain ? GlobalEntityEnum.CDU_L_R3C2_RECALL : GlobalEntityEnum.CDU_R_R3C2_RECALL), IsDayMonthLabelLit);

            // The uptime stopwatch starts only after every control has been created, so uptime is
            // measured from the end of construction.
            uptimeWatch.Start();
        }

        private void OnEncoder(int value) {
            // No filtering or scaling happens here. Any change to how encoder values are
            // interpreted belongs in HandleEncoder.
            HandleEncoder(value);
        }

        private bool IsEtLabelLit() {
            return IsElapsedMode;
        }

        private bool IsChrLabelLit() {
            return IsChronoMode;
        }

        private bool IsHldLabelLit() {
            // The HLD light just mirrors the IsHoldLit property, with no extra condition added
            // here.
            return IsHoldLit;
        }

        private bool IsRunLabelLit() {
            // RUN follows the elapsed stopwatch, not the chrono stopwatch. A running chrono with a
            // stopped elapsed timer leaves RUN dark.
            return IsElapsedRunning;
        }

        private bool IsTimeLabelLit() {
            // TIME, UTC, YEAR and DAY MONTH each just return their matching property. Changing
            // those properties changes the lights directly.
            return IsTimeLit;
        }

        private bool IsUtcLabelLit() {
            return IsUtcLit;
        }

        private bool IsYearLabelLit() {
            return IsYearLit;
        }

        private bool IsDayMonthLabelLit() {
            return IsDayMonthLit;
        }
    }
}
