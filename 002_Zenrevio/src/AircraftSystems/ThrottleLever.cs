/*
 * Drives one throttle lever, left or right by the constructor flag, through two analog cockpit
 * inputs: the throttle axis and the reverser axis, each shown as a 0–255 cockpit section. The
 * bindable properties read those inputs live, pass the throttle through a ThrottleMapper, or
 * return the cached reverse limit and flag. Refresh pulls the lever's remote reading, stores its
 * reverser value and converts the throttle through one of two breakpoint curves. Only when the
 * presence or value of that result changes does it update the cache and send it on the side's
 * reverse-limit output.
 */
using System;

namespace AircraftSystems
{
    class ThrottleLever : SourceLink
    {
        #region privates

        /// <summary>
        /// Curves are flat number lists read in pairs. This one runs from (0, 0) to (255, 60.6),
        /// spanning the 0–255 Min/Max range the constructor gives the sections, and ReadPosition
        /// uses it while the reverser input is at or below 0.01.
        /// </summary>
        static readonly BreakpointCurve forwardCurve = new BreakpointCurve(new double[] { 0.0, 0.0, 255.0, 60.6 });
        /// <summary>
        /// Same 0–255 span but ending at 109.0; only LeverSpeed uses it, and only when the reverser
        /// input is exactly zero.
        /// </summary>
        static readonly BreakpointCurve fullRangeCurve = new BreakpointCurve(new double[] { 0.0, 0.0, 255.0, 109.0 });
        /// <summary>
        /// Thirteen pairs whose first values run from -109.0 up to 60.6, the figure forwardCurve
        /// ends on; ReadPosition applies it once the reverser input exceeds 0.01.
        /// </summary>
        static readonly BreakpointCurve reverseCurve = new BreakpointCurve(new double[] { // from sim
            -109.0, 6.0, // thr idle input left, max revers only
            -103.8, 8.0, // thr idle input right, max rev
            -97.8, 10.3,  // 40deg angle, ending max revers by default
            -62.2, 24.0,  // 0deg angle, active sim revers output interval start
            -56.5, 26.0,
            -36.25, 32,
            -17.5, 35.3,  // active sim revers output interval ends at 35,3deg, reg 4
            0.0, 36.0,    // 35deg angle, active sim regular output interval start here
            2.4, 38.0,    // active sim regular output interval ends
            44.0, 72.0, // 10,75deg angle, 25% Raw at 40% N1
            52.0, 78.0,  // 35deg angle, 35% Raw at 52% N1
            58.3, 82.5,  // 50deg angle, auto to 50% throttle, also 50% raw, 60% N1
            60.6, 84.0 // 60,9deg angle, from here auto to 99% throttle, 93% raw eng 703 out of 911 N1, from here auto to 100%, assume itis same for all engines
        });

        #endregion

        #region exposed

        [Bindable]
        public double LeverValue
        {
            get
            {
                return this.ThrottleInput.GetValue();
            }
        }

        /// <summary>
        /// Returns the last cached limit, which Refresh leaves unchanged when the flag clears, so
        /// read it together with ReverseSelected.
        /// </summary>
        [Bindable]
        public double ReverserLeverValue
        {
            get
            {
                return this.reverseThrustLimit;
            }
        }

        /// <summary>
        /// With the reverser input exactly 0, the throttle goes through fullRangeCurve before
        /// mapping, so a full 255 becomes 109.0; otherwise the raw throttle is mapped directly.
        /// This test is stricter than ReadPosition's 0.01 threshold, so a reverser reading of 0.005
        /// uses the raw throttle here but the forward curve there.
        /// </summary>
        [Bindable]
        public double LeverSpeed
        {
            get
            {
                var rawThrust = this.ReverserInput.GetValue() == 0 ? CurveMath.Interpolate(ThrottleLever.fullRangeCurve, this.ThrottleInput.GetValue()) : this.ThrottleInput.GetValue();
                return this.throttleMapping.Map(rawThrust);
            }
        }

        [Bindable]
        public bool ReverseSelected
        {
            get
            {
                return this.reverseThrustLimited;
            }
        }

        [Bindable]
        public double ThrottleInputValue
        {
            get
            {
                return this.ThrottleInput.GetValue();
            }
        }

        [Bindable]
        public double ReverserInputValue
        {
            get
            {
                return this.ReverserInput.GetValue();
            }
        }

        #endregion

        /// <summary>
        /// true selects the left lever and side 0, false the right lever and side 1; Refresh uses
        /// side to pick the remote panel and the output entity.
        /// </summary>
        public ThrottleLever(bool v) :
            base("Throttle " + (v ? "left" : "right"))
        {
            this.side = v ? 0 : 1;
            string w = v ? "left" : "right";

            // Analog inputs.

            this.ThrottleInput = new CockpitInput(
                "Throttle input " + w, AnnunciatorPanel.Throttle
                , v ? EntityLookup.GetInput(ObdeTro.GlobalEntityEnum.I_MIP_AUTOTHROTTLE_INSIDE_LH_AXIS_ANALOGUE)
                : EntityLookup.GetInput(ObdeTro.GlobalEntityEnum.I_MIP_AUTOTHROTTLE_INSIDE_RH_AXIS_ANALOGUE));

            this.ReverserInput = new CockpitInput(
                "Throttle reverser input " + w, AnnunciatorPanel.Throttle
                , v ? EntityLookup.GetInput(ObdeTro.GlobalEntityEnum.I_MIP_AUTOTHROTTLE_OUTSIT_LH_AXIS_ANALOGUE)
                : EntityLookup.GetInput(ObdeTro.GlobalEntityEnum.I_MIP_AUTOTHROTTLE_OUTSIT_RH_AXIS_ANALOGUE));

            // Only the throttle section gets a mapping; the reverser section below passes null in
            // that slot and adds the Off/Reverse selector instead.
            this.throttleMapping = new ThrottleMapper(v, this.ThrottleInput);
            var output = new CockpitSection(
                "Throttle " + w, AnnunciatorPanel.Throttle
                , this.ThrottleInput
                , this.throttleMapping
                );

            output.AddItem(new CockpitSection.SectionItem() { Name = "Min", Value = 0 });
            output.AddItem(new CockpitSection.SectionItem() { Name = "Max", Value = 255 });

            // Digital inputs.

            this.ReverserSelector = new MultiPositionSwitch(
                "Throttle " + w + " reverser switch", AnnunciatorPanel.Throttle
                , new string[] { "Off", "Reverse" });

            var output2 = new CockpitSection(
                "Throttle reverser " + w, AnnunciatorPanel.Throttle
                , this.ReverserInput
                , null
                , this.ReverserSelector
                );

            output2.AddItem(new CockpitSection.SectionItem() { Name = "Min", Value = 0 });
            output2.AddItem(new CockpitSection.SectionItem() { Name = "Max", Value = 255 });
        }

        #region privates

        internal CockpitInput ThrottleInput;
        internal CockpitInput ReverserInput;
        private SectionLayout throttleMapping;
        internal MultiPositionSwitch ReverserSelector;
        private int side;
        private double reverseThrustLimit;
        private bool reverseThrustLimited;

        /// <summary>
        /// Picks the curve from the reverser input's current value, so Refresh must call it after
        /// ReverserInput.SetValue; Refresh treats a null result as reverse not selected.
        /// </summary>
        private double? ReadPosition()
        {
            if (this.ReverserInput.GetValue() > 0.01)
            {
                return CurveMath.Interpolate(ThrottleLever.reverseCurve, this.ThrottleInput.GetValue());
            }
            else
            {
                return CurveMath.Interpolate(ThrottleLever.forwardCurve, this.ThrottleInput.GetValue());
            }
        }

        public override void Refresh()
        {
            // Side 1 reads the right throttle panel and side 0 the left; the reading's Reverser
            // value is stored before ReadPosition, which depends on it.
            var remote = this.ThrottleInput.ReadRemote(this.side == 1 ? AnnunciatorPanel.RightThrottle : AnnunciatorPanel.LeftThrottle);

            this.ReverserInput.SetValue(remote.Reverser);

            // Evaluate and publish revers thrust limit.
            {
                var revers_thrust_limit = this.ReadPosition();

                // Publishes only on change: either the result's presence differs from the cached
                // flag, or both are set and the value moved by more than float.Epsilon.
                // Short-circuiting means .Value is read only when a value exists, because a null
                // result with the flag set already makes the first operand true.
                if (revers_thrust_limit.HasValue != this.ReverseSelected || this.ReverseSelected && Math.Abs(revers_thrust_limit.Value - this.ReverserLeverValue) > float.Epsilon)
                {
                    if (revers_thrust_limit.HasValue)
                    {
                        this.reverseThrustLimited = true;
                        this.reverseThrustLimit = revers_thrust_limit.Value;
                    }
                    else
                    {
                        this.reverseThrustLimited = false;
                    }

                    var aw = new EntityMessage();
                    aw.Entity = EntityLookup.GetOutput(this.side == 0 ? ObdeTro.GlobalEntityEnum.O_MIP_ATHR_LIMIT_REVERSE_LH : ObdeTro.GlobalEntityEnum.O_MIP_ATHR_LIMIT_REVERSE_RH);
                    // ReverseSelected now holds the updated flag, so a set limit goes out as a
                    // float and a cleared one as a Void message carrying no value.
                    if (this.ReverseSelected)
                    {
                        aw.ValueType = AircraftModel.Float;
                        aw.FloatValue = (float)this.ReverserLeverValue;
                    }
                    else
                    {
                        aw.ValueType = AircraftModel.Void;
                    }
                    AnnunciatorPanel.Remote.Send(aw);
                }
            }
        }

        #endregion
    }
}
