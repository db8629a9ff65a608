/*
 * Builds one clock panel, for the captain side when the constructor flag is true and for the F/O
 * side otherwise. It creates four numeric segment displays, a set of push switches, a
 * three-position switch, an encoder and eight label actuators, and hands each one a callback from
 * this class. The switches, encoder and segment readers act on shared state: mode flags, counters
 * and three stopwatches. The label callbacks read that state back as booleans, so which labels
 * light follows from the same fields the buttons change.
 */
using System;
using System.Diagnostics;
using Phidgets;
using Phidgets.Events;
using System.Runtime.CompilerServices;

namespace AircraftSystems
{
    partial class ClockPanel : AircraftSystem
    {
        int lastUpdateCount;
        /// <summary>
        /// The pending-update count is read only through HasPendingUpdates, which treats any
        /// non-zero value as pending.
        /// </summary>
        int pendingUpdates;
        int modeState;
        int displayState;
        int setState;
        int editPosition;
        bool IsChronoRunning { [MethodImpl(MethodImplOptions.NoInlining)] get => chronoWatch.IsRunning; }
        bool HasPendingUpdates { [MethodImpl(MethodImplOptions.NoInlining)] get => pendingUpdates != 0; }
        /// <summary>
        /// CHR mode is the negation of isEtMode, so the ET and CHR labels are never lit together.
        /// </summary>
        bool IsChrMode { [MethodImpl(MethodImplOptions.NoInlining)] get => !isEtMode;}
        bool IsEtMode { [MethodImpl(MethodImplOptions.NoInlining)] get { return isEtMode; } }
        bool IsElapsedRunning { [MethodImpl(MethodImplOptions.NoInlining)] get => elapsedWatch.IsRunning; }
        Stopwatch chronoWatch = new Stopwatch();
        /// <summary>
        /// Captured once, in local time, when the panel is built.
        /// </summary>
        DateTime startTime = DateTime.Now;
        Stopwatch elapsedWatch = new Stopwatch();
        Stopwatch refreshWatch = new Stopwatch();
        /// <summary>
        /// Starts true, so a new panel lights the ET label and leaves CHR dark.
        /// </summary>
        bool isEtMode = true;

        /// <summary>
        /// The flag picks which entity each control binds to; the string prefixes every item name
        /// except the clock-set switch. The created items are not stored in fields here, and this
        /// constructor keeps no reference to them.
        /// </summary>
        public ClockPanel(bool aa, string ab) : base(ab)
        {
            // Each segment display pulls its value through a reader delegate rather than having
            // values pushed to it.
            new NumericDisplayItem(ab + " 7seg upper left", ControlGroup.Clock, new NumericDisplayItem.ValueReader(ReadUpperLeftSegment));
            new NumericDisplayItem(ab + " 7seg upper right", ControlGroup.Clock, new NumericDisplayItem.ValueReader(ReadUpperRightSegment));
            new NumericDisplayItem(ab + " 7seg lower left", ControlGroup.Clock, new NumericDisplayItem.ValueReader(ReadLowerLeftSegment));
            new NumericDisplayItem(ab + " 7seg lower right", ControlGroup.Clock, new NumericDisplayItem.ValueReader(ReadLowerRightSegment));

            new SwitchItem(ab + " CHR", EntityLookup.Find(aa ? ObdeTro.GlobalEntityEnum.ETOPS_Timer_Toggle : ObdeTro.GlobalEntityEnum.ETOPS_Timer_Toggle_FO), ControlGroup.Clock, new SwitchItem.SwitchValueSource(OnChrButton), new[] { "Normal", "Pushed" });
            // This switch is named "Clock Captain" or "Clock F/O" from the flag instead of using
            // the string prefix.
            new SwitchItem("Clock " + (aa ? "Captain" : "F/O"), EntityLookup.Find(aa ? ObdeTro.GlobalEntityEnum.CLOCK_Set_Toggle : ObdeTro.GlobalEntityEnum.CLOCK_Set_Toggle_FO), ControlGroup.Clock, new SwitchItem.SwitchValueSource(OnClockButton), new[] { "Normal", "Pushed" });
            // Unlike the two-state push buttons, this switch has three positions: Run, Hold and
            // Reset.
            new SwitchItem(ab + " alternate control", EntityLookup.Find(aa ? ObdeTro.GlobalEntityEnum.Timer_Cap_SW : ObdeTro.GlobalEntityEnum.Timer_FO_SW), ControlGroup.Clock, new SwitchItem.SwitchValueSource(OnAlternateControl), new[] { "Run", "Hold", "Reset" });
            new SwitchItem(ab + " ET", EntityLookup.Find(aa ? ObdeTro.GlobalEntityEnum.ETOPS_Timer_CA : ObdeTro.GlobalEntityEnum.ETOPS_Timer_FO), ControlGroup.Clock, new SwitchItem.SwitchValueSource(OnEtButton), new[] { "Normal", "Pushed" });
            new SwitchItem(ab + " RESET", EntityLookup.Find(aa ? ObdeTro.GlobalEntityEnum.ETOPS_Timer_Reset : ObdeTro.GlobalEntityEnum.ETOPS_Timer_Reset_FO), ControlGroup.Clock, new SwitchItem.SwitchValueSource(OnResetButton), new[] { "Normal", "Pushed" });
            new SwitchItem(ab + " Date/Time", EntityLookup.Find(aa ? ObdeTro.GlobalEntityEnum.CLOCK_Date_Time : ObdeTro.GlobalEntityEnum.CLOCK_Date_Time_FO), ControlGroup.Clock, new SwitchItem.SwitchValueSource(OnDateTimeButton), new[] { "Normal", "Pushed" });

            new SwitchItem(ab + " +", EntityLookup.Find(aa ? ObdeTro.GlobalEntityEnum.CLOCK_Add : ObdeTro.GlobalEntityEnum.CLOCK_Add_FO), ControlGroup.Clock, new SwitchItem.SwitchValueSource(OnPlusButton), new[] { "Normal", "Pushed" });

            new SwitchItem(ab + " -", EntityLookup.Find(aa ? ObdeTro.GlobalEntityEnum.CLOCK_Sub : ObdeTro.GlobalEntityEnum.CLOCK_Sub_FO), ControlGroup.Clock, new SwitchItem.SwitchValueSource(OnMinusButton), new[] { "Normal", "Pushed" });
            // Encoder turns are routed to OnEncoderTurned, which passes the turn value on.
            new BaroEncoder(ab + " encoder", EntityLookup.Find(aa ? ObdeTro.GlobalEntityEnum.CLOCK_RangeChange : ObdeTro.GlobalEntityEnum.CLOCK_RangeChange_FO), ControlGroup.Clock, new BaroEncoder.TurnHandler(OnEncoderTurned));


            new SwitchItem(ab + " SET", EntityLookup.Find(aa ? ObdeTro.GlobalEntityEnum.CLOCK_Set : ObdeTro.GlobalEntityEnum.CLOCK_Set_FO), ControlGroup.Clock, new SwitchItem.SwitchValueSource(OnSetButton), new[] { "Normal", "Pushed" });

            // These actuators look up their entity by casting a number to the enum, with the first
            // value of each pair for the captain side.
            new Actuator(ab + "  label ET", ControlGroup.Clock, EntityLookup.Find((ObdeTro.GlobalEntityEnum)(aa ? 1275 : 1276)), new Actuator.ActuatorCondition(IsEtLabelOn));
            new Actuator(ab + "  label CHR", ControlGroup.Clock, EntityLookup.Find((ObdeTro.GlobalEntityEnum)(aa ? 1277 : 1278)), new Actuator.ActuatorCondition(IsChrLabelOn));
            new Actuator(ab + "  label HLD", ControlGroup.Clock, EntityLookup.Find((ObdeTro.GlobalEntityEnum)(aa ? 1279 : 1280)), new Actuator.ActuatorCondition(IsHoldLabelOn));
            new Actuator(ab + "  label RUN", ControlGroup.Clock, EntityLookup.Find((ObdeTro.GlobalEntityEnum)(aa ? 1283 : 1284)), new Actuator.ActuatorCondition(IsRunLabelOn));
            new Actuator(ab + "  label TIME", ControlGroup.Clock, EntityLookup.Find((ObdeTro.GlobalEntityEnum)(aa ? 1286 : 1285)), new Actuator.ActuatorCondition(IsTimeLabelOn));
            new Actuator(ab + "  label UTC", ControlGroup.Clock, EntityLookup.Find((ObdeTro.GlobalEntityEnum)(aa ? 1287 : 1289)), new Actuator.ActuatorCondition(IsUtcLabelOn));
            new Actuator(ab + "  label YEAR", ControlGroup.Clock, EntityLookup.Find((ObdeTro.GlobalEntityEnum)(aa ? 1282 : 1281)), new Actuator.ActuatorCondition(IsYearLabelOn));
            new Actuator(ab + "  label DAY MONTH", ControlGroup.Clock, EntityLookup.Find((ObdeTro.GlobalEntityEnum)(aa ? 1288 : 1290)), new Actuator.ActuatorCondition(IsDayMonthLabelOn));
            // Both stopwatches start at construction, so elapsed time runs from panel creation and
            // the RUN label is lit at once; chronoWatch stays stopped, so IsChronoRunning starts
            // false.
            refreshWatch.Start();
            elapsedWatch.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnEncoderTurned(int aa)
        {
            // An exception from ApplyEncoderTurn is rethrown as it is and reaches the encoder's
            // caller.
            try { ApplyEncoderTurn(aa); } catch { throw; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsEtLabelOn() { return isEtMode; }

        /// <summary>
        /// Lit exactly when the ET label is not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsChrLabelOn() { return IsChrMode; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsHoldLabelOn() { return IsHoldShown; }

        /// <summary>
        /// Tracks elapsedWatch directly, so the label is on whenever that stopwatch is running.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsRunLabelOn() { return IsElapsedRunning; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsTimeLabelOn() { return IsTimeShown; }

        /// <summary>
        /// Like the other label conditions, this is polled by its actuator and holds no state of
        /// its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsUtcLabelOn() { return IsUtcShown; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsYearLabelOn() { return IsYearShown; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsDayMonthLabelOn() { return IsDayMonthShown; }
    }
}
