/*
 * Drives one side of a primary flight display built from six child controls: a mode annunciator,
 * an attitude indicator, a speed tape, a deviation indicator, an actuator symbol and an altitude
 * indicator. ApplyRemoteData receives each remote snapshot, keeps it together with the matching
 * EFIS entry, and feeds every interpolator in the shared interpolators list.
 * PullInterpolatedValues then reads those interpolated values, plus raw arrays from the kept
 * snapshot, and pushes them into the child controls. When the selected EFIS update counter
 * changes, the next pull queues a repaint of the whole panel. Layout is proportional to the panel
 * size and is redone on every resize.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObdeTro;
using BeldaLor;


namespace Gauges {
    internal class PrimaryFlightDisplay3 : CockpitPanelBase {
        ObdeTro.RemoteData data;

        /// <summary>
        /// capt chooses which index (0 or 1) of the EFIS array, AFDS strings, irsState, flight
        /// modes and minima flags is used, and which nav and app data keys are read.
        /// </summary>
        bool capt = true;
        /// <summary>
        /// ApplyRemoteData sets this when the selected EFIS update counter differs from the
        /// previous one; PullInterpolatedValues consumes and clears it, then queues a repaint.
        /// </summary>
        bool stateChangedEvent = false;
        ModeAnnunciator top;
        AttitudeIndicator ias;
        SpeedTapeControl alt;
        DeviationIndicator radios1;
        ActuatorSymbol ils;
        AltitudeIndicator baro1;
        private Interpolator[] navInterpolators;
        private Interpolator[] appInterpolators;
        private Interpolator iasBug;
        /// <summary>
        /// DateTime.MinValue means unset. It is stamped the first time altitudes[1] is at or below
        /// 1500 and cleared once it is above 1500, which limits c1500acq to two seconds.
        /// </summary>
        private DateTime mach_limit_appeared = DateTime.MinValue;
        /// <summary>
        /// Starts as a fresh instance so the first ApplyRemoteData has an update counter to compare
        /// against; it is replaced only when a two-element EFIS array arrives.
        /// </summary>
        internal ObdeTro.EFIS efis = new ObdeTro.EFIS();
        private Interpolator[] hd = new Interpolator[]{
            new Interpolator("pitch",0,30,true),
            new Interpolator("bank",0,30, true),
            new Interpolator("slip",0,4)
        };
        private Interpolator[] fpv = new Interpolator[]{
            new Interpolator("fpv",0,30),
            new Interpolator("fpv",1,30)
        };
        private Interpolator[] fd = new Interpolator[]{
            new Interpolator("fd",0,7),
            new Interpolator("fd",1,7)

        };
        private Interpolator[] inhg = new Interpolator[]{
            new Interpolator("mcp",0,100,false),
            new Interpolator("mcp",1,1000,false),
            new Interpolator("mcp",2,100,true),
            new Interpolator("mcp",3,1000,false)
        };
        private Interpolator[] speedLimits = new Interpolator[]{
            new Interpolator("speedLimits",0,30,false),
            new Interpolator("speedLimits",1,30,false)
        };

        private BeldaLor.Interpolator[] speedBugInterpolators = { new Interpolator("maxSpeed", 0, 100), new Interpolator("maxSpeed", 1, 100) };

        private Interpolator acceleration = new Interpolator("acceleration", 0, 5, false);

        private Interpolator[] ian = new Interpolator[]{
            new Interpolator("ianLateral", 2, 1, false),
            new Interpolator("ianVertical", 2, 100, false)
        };
        private Interpolator aoa = new Interpolator("aoa", 0, 1, false);

        /// <summary>
        /// The constructor adds every interpolator field here so ApplyRemoteData can feed them all
        /// in one loop; an interpolator left out of this list would never receive data.
        /// </summary>
        List<Interpolator> interpolators = new List<Interpolator>();
        public PrimaryFlightDisplay3(bool capt) {
            this.capt = capt;


            top = new ModeAnnunciator(this);
            ias = new AttitudeIndicator(this);
            alt = new SpeedTapeControl(this, false);
            radios1 = new DeviationIndicator(this, true);
            ils = new ActuatorSymbol(this, true);
            baro1 = new AltitudeIndicator(this, true);


            Controls.Add(this.top);
            Controls.Add(this.ias);
            Controls.Add(this.alt);
            Controls.Add(this.radios1);
            Controls.Add(this.ils);
            Controls.Add(this.baro1);

            // Lays out with whatever size the panel has at construction; OnResize repeats this
            // whenever the size changes.
            layoutControls();

            // These are built here rather than as field initialisers because their data key or
            // index depends on capt.
            iasBug = new Interpolator("iasData", capt ? 0 : 1, 100, false);
            navInterpolators = new Interpolator[]{
                new Interpolator(capt ? "nav1data" : "nav2data", 1, 100),
                new Interpolator(capt ? "nav1data" : "nav2data", 5, 100),
                new Interpolator(capt ? "nav1data" : "nav2data", 0, 100, true),
            };

            appInterpolators = new BeldaLor.Interpolator[]{
                new Interpolator(capt?"app1data":"app2data",0,100),
                new Interpolator(capt?"app1data":"app2data",1,100)
            };


            interpolators.AddRange(hd);
            interpolators.AddRange(fpv);
            interpolators.AddRange(fd);
            interpolators.AddRange(inhg);
            interpolators.AddRange(speedLimits);
            interpolators.AddRange(speedBugInterpolators);

            // misc
            interpolators.Add(aoa);
            interpolators.Add(iasBug);
            interpolators.Add(acceleration);
            interpolators.AddRange(navInterpolators);
            interpolators.AddRange(appInterpolators);
            interpolators.AddRange(ian);

            // Only the two flight director interpolators and aoa get inhibitJump; all the others
            // keep their default.
            fd[0].inhibitJump = fd[1].inhibitJump = aoa.inhibitJump = true;
        }

        public override bool IsPowerOn() { return DisplayForm.instance.ClassicVisible; }
        internal override void ApplyRemoteData(ObdeTro.RemoteData data,ObdeTro.EFIS[] efis, ObdeTro.RouteData route,TCASData tcasData) {
            this.data = data;

            // The counter is read before efis is replaced, so the comparison below sees the
            // previous value; if efis were null, it would compare against 0.
            int oldUpdate = 0;
            if (this.efis != null) {
                oldUpdate = this.efis.update;
            }
            if (efis != null) {
                
                // Arrays of any other length leave the previously selected EFIS in place and leave
                // stateChangedEvent unchanged.
                if (efis.Length == 2) {
                    
                    this.efis = efis[ capt ? 0 : 1];
                    stateChangedEvent = this.efis.update != oldUpdate;
                }
                
            }

            if (data != null) {
                // A missing radioFailure array turns both flags off rather than being indexed.
                bool[] radioFailure = data.getBoolArray("radioFailure");
                radios1.ShowLocLabel = radioFailure != null && radioFailure[0];
                ils.IsGsMode = radioFailure != null && radioFailure[1];
            }

            // This loop runs even when data is null, so every interpolator receives each call's
            // snapshot, null included.
            foreach (Interpolator i in interpolators) {
                i.feed(data);
            }
        }


        internal override void PullInterpolatedValues() {


            double aoaValue = aoa.value;

            // Constant term of the FlightDirectorPitch formula below.
            double ssMinus12 = 12;
            double viewTas = iasBug.value;
            // Clamped to 0..500, e.g. -3 becomes 0 and 620 becomes 500; the clamped value also
            // decides FlightDirectorPitch below.
            if (viewTas < 0) viewTas = 0; else if (viewTas > 500) viewTas = 500;
            alt.CurrentSpeed = viewTas;

            
            ias.Pitch = hd[0].value;
            ias.Roll = hd[1].value;
            ias.SideSlip = hd[2].value;
            ias.TargetPitch = fd[0].value;
            ias.TrackBearing = fd[1].value;
            ias.FpvPitch = (float)fpv[0].value;
            ias.FpvYaw = (float)fpv[1].value;
            ias.efisSource = efis;

            alt.BugSpeed = inhg[0].value;
            alt.MinimumSpeed = speedLimits[0].value;
            alt.MaximumSpeed = speedLimits[1].value;
            alt.ShowMinMaxSpeeds = speedLimits[0].isAvailable;

            // When the interpolator reports isNan, NaN is passed through explicitly instead of its
            // value.
            ils.Position = appInterpolators[1].isNan ? double.NaN : appInterpolators[1].value;

            if (data != null) {
                bool[] flightModes = data.getBoolArray("flightmodes");
                bool[] navStatus = data.getBoolArray(capt ? "nav1status" : "nav2status");
                bool[] flapsUp = data.getBoolArray("flapsup");
                double[] irsState = data.getDoubleArray("irsState");
                double[] bug5 = data.getDoubleArray("bug5");
                double[] maxSpeed = data.getDoubleArray("maxSpeed");
                double[] mcp = data.getDoubleArray("mcp");
                double[] speedData = data.getDoubleArray("speed");
                double[] flapSpeed = data.getDoubleArray("flapSpeed");
                double[] altitudes = data.getDoubleArray("alt");
                double[] ianLateral = data.getDoubleArray("ianLateral");
                double[] ianVertical = data.getDoubleArray("ianVertical");
                ObdeTro.NavModeEnum[] navModes = data.getNavModes();
                double[] scaleType = data.getDoubleArray(capt ? "scaleTypeCapt" : "scaleTypeFO");
                bool[] mins = data.getBoolArray("min");

                // flightModes, navModes, navStatus, irsState, maxSpeed, mcp, speedData, altitudes,
                // scaleType and mins are indexed without null checks, so the snapshot must carry
                // them with enough elements; flapsUp, bug5, v2 and the ian arrays are checked.
                bool mode5Active = flightModes[5];
                bool mode6Active = flightModes[6];
                // Both bars need this side's flight mode flag and navModes[2] not equal to 9. The
                // target pitch also needs navModes[2] to be nonzero, and the track bar needs
                // navModes[1] to be nonzero.
                bool showTargetPitch = flightModes[capt ? 0 : 1] && navModes[2] != 0 && navModes[2] != (ObdeTro.NavModeEnum)9;
                bool showTrackBar = flightModes[capt ? 0 : 1] && navModes[1] != 0 && navModes[2] != (ObdeTro.NavModeEnum)9;
                bool approachArmed = flightModes[3];
                bool reverseSense = navStatus[7];

                top.AfdsStatus = data.getStringArray("afds")[capt ? 0 : 1];
                top.NavModes = navModes;
                top.ModeFlag6 = mode6Active;
                top.ModeFlag5 = mode5Active;

                // Bit 0 powers the attitude indicator and bit 1 shows ground speed. For example,
                // irs 3 sets both, while irs 2 shows ground speed on an unpowered indicator, which
                // also forces SpeedTrend to 0.
                int irs = (int)irsState[capt ? 0 : 1];
                ias.IsPowered = (irs & 1) != 0;
                ias.ShowTargetPitch = showTargetPitch;
                ias.ShowTrackBar = showTrackBar;
                // The result is null only when flaps are up (or flapsup is missing) and speed is
                // at least 200. Otherwise it is min(30, 12 - aoa + pitch): aoa 5 and pitch 3 give
                // 10, while aoa -20 and pitch 3 give 35, capped to 30.
                ias.FlightDirectorPitch = (flapsUp == null || flapsUp[0]) && !(viewTas < 200)
                    ? (double?)null
                    : Math.Min(30, ssMinus12 - aoaValue + ias.Pitch);

                alt.ShowGroundSpeed = (irs & 2) != 0;
                alt.SpeedTrend = ias.IsPowered ? acceleration.value * 1.944 : 0;
                alt.DisplayedSpeed = mcp[0];
                // A zero in the raw maxSpeed element zeroes the bug instead of using its
                // interpolated value.
                alt.SecondarySpeed = maxSpeed[1] == 0 ? 0 : speedBugInterpolators[1].value;
                alt.SelectedSpeed = maxSpeed[0] == 0 ? 0 : speedBugInterpolators[0].value;
                alt.VSpeeds = data.getDoubleArray("vspeeds");
                alt.MachNumber = speedData[3];
                alt.GroundSpeed = speedData[2];
                alt.ShowMach = flightModes[4];
                alt.TargetMach = mcp[5];
                alt.ReferenceSpeed = data.getDoubleOrZero("vref");
                alt.BugTarget = bug5 == null ? (double?)null : (double)bug5[0];

                double[] v2 = data.getDoubleArray("v2");
                alt.ApproachSpeed = v2 == null ? 0 : v2[0];

                alt.SetTargets(flapSpeed);


                double mns = altitudes[1];


                // True when at or below 1500 and the timestamp is unset or under two seconds old.
                // The first true result stamps the time, so this holds for about two seconds after
                // reaching 1500 and then stays false until altitude exceeds 1500 and clears the
                // stamp. Short-circuiting keeps MinValue from ever being subtracted.
                bool c1500acq = mns <= 1500 && (mach_limit_appeared == DateTime.MinValue || DateTime.Now.Subtract(mach_limit_appeared).TotalSeconds < 2);
                // radios1.Deviation here still holds the value assigned on the previous call,
                // because it is set further down.
                bool mach = (mns < 1500 && approachArmed && Math.Abs(radios1.Deviation) > 1) || c1500acq
                    || (navModes[1] == (ObdeTro.NavModeEnum)15
                        && (navModes[3] == (ObdeTro.NavModeEnum)10 || navModes[3] == (ObdeTro.NavModeEnum)25)
                        && mns <= 1000);


                // ils.Position was assigned earlier in this call, so this test uses the current
                // value.
                bool speed = (mns < 1500 && approachArmed && Math.Abs(ils.Position) > 1) || c1500acq;
                bool vnav = Math.Abs(radios1.Deviation) < 1 && (navModes[1] == (ObdeTro.NavModeEnum)10 || navModes[1] == (ObdeTro.NavModeEnum)25);


                // The stamp is taken after c1500acq is computed, so the first qualifying call
                // still sees it unset and yields true.
                if (mach_limit_appeared == DateTime.MinValue && c1500acq) {
                    mach_limit_appeared = DateTime.Now;
                }
                if (mach_limit_appeared != DateTime.MinValue && mns > 1500) {
                    mach_limit_appeared = DateTime.MinValue;
                }

                double hdgTgt = navInterpolators[0].value;
                // reverseSense, from navStatus[7], flips the sign; e.g. 0.4 becomes -0.4.
                if (reverseSense) hdgTgt = -hdgTgt;


                radios1.IsAlert = mach;
                // HideArc and IsHidden can only be true while their alert flag is true, and then
                // they follow util.blink(2).
                radios1.HideArc = mach && util.blink(2);
                radios1.IsWideScale = vnav;
                radios1.Deviation = hdgTgt;
                ils.IsActive = speed;
                ils.IsHidden = speed && util.blink(2);

                // Values other than 1 and 2 map to mode 0; e.g. 3 or 0.5 both give 0. The same
                // mapping applies to ils.Kind.
                radios1.Mode = (DeviationIndicator.IndicatorMode)(scaleType[0] == 2 ? 2 : scaleType[0] == 1 ? 1 : 0);
                ils.Kind = (ActuatorSymbol.SymbolKind)(scaleType[1] == 2 ? 2 : scaleType[1] == 1 ? 1 : 0);

                double locValue = appInterpolators[0].value;
                ias.Heading = locValue;
                radios1.Deviation = appInterpolators[0].isNan ? double.NaN : locValue;

                if (ianLateral != null) {
                    radios1.FullScale = ianLateral[0];
                    radios1.Magnitude = ianLateral[1];
                    // When the raw third element is NaN, the offset is NaN; otherwise the
                    // interpolated ian value is used, not the raw one. StepSize below works the
                    // same way.
                    radios1.Offset = double.IsNaN(ianLateral[2]) ? double.NaN : ian[0].value;
                }
                if (ianVertical != null) {
                    ils.StartValue = ianVertical[0];
                    ils.EndValue = ianVertical[1];
                    ils.StepSize = double.IsNaN(ianVertical[2]) ? double.NaN : ian[1].value;
                }

                baro1.Altitude = (int)altitudes[1];
                // The reference altitude comes from the EFIS entry selected in ApplyRemoteData,
                // using the radio or baro minimum as its flag says.
                baro1.ReferenceAltitude = efis.minimumsIsRadio ? efis.minimumRadio : efis.minimumsBaro;
                baro1.RadioMode = efis.minimumsIsRadio;

                // capt reads mins[0..2] and the other side reads mins[3..5]. The first flag shows
                // the label, the third makes it follow util.blink(2), and the second sets Alert.
                int minIndex = capt ? 0 : 3;
                baro1.ShowSourceLabel = mins[minIndex] && (!mins[2 + minIndex] || util.blink(2));
                baro1.Alert = mins[1 + minIndex];
            }


            // The flag is cleared before queuing so that one counter change produces one repaint.
            // BeginInvoke runs Invalidate(true), which includes child controls, on the control's
            // UI thread without waiting.
            if (stateChangedEvent) {
                stateChangedEvent = false;
                BeginInvoke(new MethodInvoker(delegate
                {
                    Invalidate(true);
                }));
            }

            // This runs on every call, whether or not data was present.
            top.UpdateAnnunciators();
        }

        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            layoutControls();
        }

        /// <summary>
        /// All sizes are percentages of the panel: w and h are one percent of Width and Height. The
        /// 8/5 factor is applied in float arithmetic; e.g. Width 1000 gives w 10 and a radios1
        /// width of 10*40*8/5 = 640.
        /// </summary>
        private void layoutControls() {
            float w = Width / 100.0f;
            float h = Height / 100.0f;


            alt.Location = new Point(0, (int)(5 * h));
            alt.Width = (int)(w * 16f);
            alt.Height = (int)(h * 87);
            top.Width = (int)(w * 100);
            top.Height = (int)(h * 6.25f);
            ias.Width = (int)(w * 75f);
            ias.Height = (int)(h * 80f);
            
            ias.Location = new Point((int)(15f * w), (int)(10f * h));


            radios1.Width = (int)(w * 40 * 8/5);
            radios1.Height = (int)(h * 3.5f * 8 / 5);

            ils.Width = (int)(w * 11.25f * 8/5);
            ils.Height = (int)(h * 40 * 8/5);


            radios1.Location = new Point((int)(21 * w), (int)(90 * h));
            ils.Location = new Point((int)(90 * w), (int)(18 * h));

            baro1.Width = (int)(w * 14 * 8 / 5);
            baro1.Height = (int)(h * 11 * 8 / 5);
            baro1.Location = new Point((int)(78 * w), (int)(h * 74));


            // Each SendToBack puts the control behind all its siblings. ias therefore ends up
            // backmost, with baro1 in front of it, ils in front of baro1, and top, alt and radios1
            // above all three.
            ils.SendToBack();
            baro1.SendToBack();
            ias.SendToBack();

        }
        internal override DisplayContainer.PanelFlags GetPanelKind() {
            return DisplayContainer.PanelFlags.Continuous;
        }
    }
}
