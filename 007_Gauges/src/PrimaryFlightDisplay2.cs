/*
 * Drives one side's primary flight display, built in a captain or a first-officer layout.
 * ApplyRemoteData stores the latest remote data and this side's EFIS, feeds every interpolator and
 * forwards the same call to the side panels. PullInterpolatedValues then reads the smoothed values
 * and raw flags and pushes them into the child controls, so it relies on fields that
 * ApplyRemoteData filled earlier. Those shared fields are remoteData, efis, efisChanged and
 * alertStartTime. LayoutControls sizes and places every child as a percentage of the panel's width
 * and height, and runs on construction, on resize and on RefreshLayout.
 */
using Gauges;
using ObdeTro;
using BeldaLor;
using System;
using RemoteData = ObdeTro.RemoteData;

namespace Gauges
{
    class PrimaryFlightDisplay2 : CockpitPanelBase
    {
        /// <summary>
        /// Public child controls. captainNavigation and captainArc are created only when isCaptain
        /// is true. instrumentSwitch, rightArc and secondaryArc are created only when it is false,
        /// so the other group stays null.
        /// </summary>
        public AltitudeIndicator altimeter;
        public AttitudeIndicator airspeed;
        public ModeAnnunciator modeAnnunciator;
        public SpeedPanel captainNavigation;
        public HeadingPanel captainArc;
        public NavIndicator horizon;
        public DeviationIndicator localizer;
        public ActuatorSymbol verticalDeviation;
        public RightArcPanel rightArc;
        public SecondaryArcPanel secondaryArc;
        public ModeIndicator statusLabel;
        public InstrumentSwitchPanel instrumentSwitch;

        /// <summary>
        /// Holds the last values passed to ApplyRemoteData; PullInterpolatedValues reads remoteData
        /// later.
        /// </summary>
        private RemoteData remoteData;
        private TCASData tcasData;

        /// <summary>
        /// This is this side's EFIS entry. It starts as a new instance so that ApplyRemoteData can
        /// read its update counter on the first call.
        /// </summary>
        internal EFIS efis = new EFIS();
        /// <summary>
        /// ApplyRemoteData sets efisChanged and PullInterpolatedValues clears it after queuing a
        /// full repaint.
        /// </summary>
        bool isCaptain, efisChanged;

        /// <summary>
        /// DateTime.MinValue means the low-altitude alert test timer has not started.
        /// </summary>
        private DateTime alertStartTime = DateTime.MinValue;
        /// <summary>
        /// Every entry is fed on each ApplyRemoteData call. updatables holds the side panels that
        /// receive the same Apply and Pull calls.
        /// </summary>
        private System.Collections.Generic.List<Interpolator> interpolators = new System.Collections.Generic.List<Interpolator>();
        private System.Collections.Generic.List<CockpitPanelBase> updatables = new System.Collections.Generic.List<CockpitPanelBase>();
        /// <summary>
        /// These two arrays are built in the constructor because their data key depends on
        /// isCaptain.
        /// </summary>
        private Interpolator[] navInterpolators, approachInterpolators;

        /// <summary>
        /// Each interpolator is built from a remote data key and an index. PullInterpolatedValues
        /// reads them by fixed array position, so reordering entries changes which value drives
        /// which control.
        /// </summary>
        private Interpolator[] attitudeInterpolators = { new Interpolator("pitch", 0, 30, true), new Interpolator("bank", 0, 30, true), new Interpolator("slip", 0, 4) };
        private Interpolator[] fpvInterpolators = { new Interpolator("fpv", 0, 30), new Interpolator("fpv", 1, 30) };
        private Interpolator[] flightDirectorInterpolators = { new Interpolator("fd", 0, 7), new Interpolator("fd", 1, 7) };
        private Interpolator[] headingInterpolators = { new Interpolator("heading1", 0, 90, true), new Interpolator("heading1", 1, 90, true), new Interpolator("heading2", 0, 90, true), new Interpolator("heading2", 1, 90, true) };
        private Interpolator[] mcpInterpolators = { new Interpolator("mcp", 0, 100), new Interpolator("mcp", 1, 1000), new Interpolator("mcp", 2, 100, true), new Interpolator("mcp", 3, 1000) };
        private Interpolator[] deviationScaleInterpolators = { new Interpolator("ianLateral", 2, 1), new Interpolator("ianVertical", 2, 100) };
        private Interpolator landingAltitudeInterpolator = new Interpolator("landAlt", 0, 30);
        private Interpolator[] altitudeInterpolators = { new Interpolator("alt", 0, 10000), new Interpolator("alt", 1, 300) };
        private Interpolator speedInterpolator = new Interpolator("speed", 0, 100);
        private Interpolator accelerationInterpolator = new Interpolator("acceleration", 0, 5);
        private Interpolator aoaInterpolator = new Interpolator("aoa", 0, 1);

        public PrimaryFlightDisplay2(bool isCaptain)
        {
            this.isCaptain = isCaptain;
            airspeed = new AttitudeIndicator(this);
            altimeter = new AltitudeIndicator(this, false);
            modeAnnunciator = new ModeAnnunciator(this);
            // The side panels differ by seat, and only the panels built here are added to
            // updatables.
            if (isCaptain)
            {
                captainNavigation = new SpeedPanel(isCaptain, new SpeedGauge(this));
                captainArc = new HeadingPanel(new NavigationIndicator(this), isCaptain);
                updatables.Add(captainArc);
                updatables.Add(captainNavigation);
            }
            else
            {
                instrumentSwitch = new InstrumentSwitchPanel(this);
                rightArc = new RightArcPanel(new AltimeterGauge(this), isCaptain);
                secondaryArc = new SecondaryArcPanel(new VerticalSpeedGauge(this));
                updatables.Add(secondaryArc);
                updatables.Add(rightArc);
            }
            horizon = new NavIndicator(this, true);
            localizer = new DeviationIndicator(this, true);
            verticalDeviation = new ActuatorSymbol(this, true);
            statusLabel = new ModeIndicator(this);
            // Index 0 of the nav key becomes horizon.Bearing and index 1 becomes the lateral
            // deviation.
            navInterpolators = new Interpolator[]{
                new Interpolator(isCaptain ? "nav1data" : "nav2data", 1, 100),
                new Interpolator(isCaptain ? "nav1data" : "nav2data", 5, 100),
                new Interpolator(isCaptain ? "nav1data" : "nav2data", 0, 100, true)
            };

            // Controls.Add order sets the WinForms z-order, so earlier children sit above later
            // ones where they overlap.
            if (captainNavigation != null)
            {
                Controls.Add(captainNavigation.View);
            }
            Controls.Add(altimeter);
            Controls.Add(airspeed);
            Controls.Add(modeAnnunciator);
            if (captainArc != null)
            {
                Controls.Add(captainArc.View);
            }
            Controls.Add(horizon);
            Controls.Add(localizer);
            Controls.Add(verticalDeviation);
            if (rightArc != null)
            {
                Controls.Add(rightArc.View);
            }
            if (instrumentSwitch != null)
            {
                Controls.Add(instrumentSwitch);
            }
            if (secondaryArc != null)
            {
                Controls.Add(secondaryArc.View);
            }
            Controls.Add(statusLabel);
            approachInterpolators = new Interpolator[]{
                new Interpolator(isCaptain ? "app1data" : "app2data", 0, 100),
                new Interpolator(isCaptain ? "app1data" : "app2data", 1, 100)
            };

            interpolators.AddRange(attitudeInterpolators);
            interpolators.AddRange(fpvInterpolators);
            interpolators.AddRange(flightDirectorInterpolators);
            interpolators.AddRange(altitudeInterpolators);
            interpolators.Add(speedInterpolator);
            interpolators.Add(accelerationInterpolator);
            interpolators.AddRange(headingInterpolators);
            interpolators.AddRange(approachInterpolators);
            interpolators.AddRange(mcpInterpolators);
            interpolators.AddRange(navInterpolators);
            interpolators.AddRange(deviationScaleInterpolators);
            interpolators.Add(landingAltitudeInterpolator);
            interpolators.Add(aoaInterpolator);
            // Only the two flight director interpolators and the AoA interpolator get inhibitJump
            // set.
            flightDirectorInterpolators[0].inhibitJump = flightDirectorInterpolators[1].inhibitJump = aoaInterpolator.inhibitJump = true;

            // The layout is run once here because the children now exist and the panel may already
            // have a size.
            LayoutControls();
            DoubleBuffered = true;
        }

        /// <summary>
        /// If efis is null or does not have exactly two entries, the previous EFIS and efisChanged
        /// are kept.
        /// </summary>
        internal override void ApplyRemoteData(RemoteData remoteData, EFIS[] efis, RouteData routeData, TCASData tcasData)
        {
            this.remoteData = remoteData;
            this.tcasData = tcasData;
            int previousUpdate = 0;
            if (this.efis != null)
            {
                previousUpdate = this.efis.update;
            }
            // Index 0 is the captain's EFIS and index 1 the first officer's. A changed update
            // counter marks a change, for example 7 before and 8 now.
            if (efis != null && efis.Length == 2)
            {
                this.efis = efis[isCaptain ? 0 : 1];
                efisChanged = this.efis.update != previousUpdate;
            }
            if (remoteData != null)
            {
                // If the radioFailure array is null, both flags are set to false. Element 0 drives
                // the localizer label and element 1 the glideslope mode.
                bool[] radioFailure = remoteData.getBoolArray("radioFailure");
                localizer.ShowLocLabel = radioFailure != null && radioFailure[0];
                verticalDeviation.IsGsMode = radioFailure != null && radioFailure[1];
            }
            foreach (Interpolator interpolator in interpolators)
            {
                interpolator.feed(remoteData);
            }
            // Side panels receive the full two-entry EFIS array, not this side's entry.
            updatables.ForEach(updatable => updatable.ApplyRemoteData(remoteData, efis, routeData, tcasData));
        }

        /// <summary>
        /// speed is clamped to 0–500 before use. For example, −10 becomes 0 and 620 becomes 500.
        /// </summary>
        internal override void PullInterpolatedValues()
        {
            double baseFdPitch = 12, aoa = aoaInterpolator.value, speed = speedInterpolator.value;
            if (speed < 0)
            {
                speed = 0;
            }
            else if (speed > 500)
            {
                speed = 500;
            }
            airspeed.Pitch = attitudeInterpolators[0].value;
            airspeed.Roll = attitudeInterpolators[1].value;
            airspeed.SideSlip = attitudeInterpolators[2].value;
            airspeed.TargetPitch = flightDirectorInterpolators[0].value;
            airspeed.TrackBearing = flightDirectorInterpolators[1].value;
            airspeed.FpvPitch = (float)fpvInterpolators[0].value;
            airspeed.FpvYaw = (float)fpvInterpolators[1].value;
            airspeed.efisSource = efis;
            // The captain reads ("heading1", 0) and the first officer reads ("heading2", 0). When
            // that interpolator reports it is unavailable, the heading is passed as null.
            double heading = headingInterpolators[isCaptain ? 0 : 2].value;
            if (horizon != null)
            {
                horizon.Heading = headingInterpolators[isCaptain ? 0 : 2].isAvailable ? heading : (double?)null;
            }
            updatables.ForEach(updatable => updatable.PullInterpolatedValues());
            horizon.Course = mcpInterpolators[2].value;
            horizon.Bearing = navInterpolators[2].value;
            // NaN from the approach data is passed through unchanged so the control can tell there
            // is no data.
            verticalDeviation.Position = approachInterpolators[1].isNan ? Double.NaN : approachInterpolators[1].value;
            // All flag-driven updates are skipped until remote data contains "nav1status". The
            // side panels and the annunciator update still run.
            if (remoteData != null && remoteData.boolData.ContainsKey("nav1status"))
            {
                NavModeEnum[] navModes = remoteData.getNavModes();
                bool[] flightModes = remoteData.getBoolArray("flightmodes");
                bool[] navStatus = remoteData.getBoolArray(isCaptain ? "nav1status" : "nav2status");
                _ = remoteData.getBoolArray("nav1status");
                _ = remoteData.getBoolArray("nav2status");
                _ = remoteData.getBoolArray("warnings");
                _ = remoteData.getDoubleArray("nav1data");
                _ = remoteData.getDoubleArray("nav2data");
                double[] altitudes = remoteData.getDoubleArray("alt"), nav1Data = remoteData.getDoubleArray("nav1data");
                // Element 7 of this side's nav status flips the sign of the lateral deviation
                // below.
                bool invertDeviation = navStatus[7];
                bool modeFlag3 = flightModes[3];
                bool[] flapsUp = remoteData.getBoolArray("flapsup");
                double[] irsState = remoteData.getDoubleArray("irsState");
                bool[] minimums = remoteData.getBoolArray("min");
                double[] scaleType = remoteData.getDoubleArray(isCaptain ? "scaleTypeCapt" : "scaleTypeFO");
                double[] lateralScale = remoteData.getDoubleArray("ianLateral"), verticalScale = remoteData.getDoubleArray("ianVertical");
                bool modeFlag5 = flightModes[5];
                bool modeFlag6 = flightModes[6];
                bool sideModeFlag = flightModes[isCaptain ? 12 : 13];
                // Bit 0 of this side's IRS state powers the attitude display. For example, 3 gives
                // powered and 2 gives unpowered.
                int irsStatus = (int)irsState[isCaptain ? 0 : 1];
                airspeed.IsPowered = (irsStatus & 1) != 0;
                // The altitude array gives index 2 for the captain and 3 for the first officer.
                // The same element is used as radioAltitude below.
                altimeter.Altitude = (int)altitudes[isCaptain ? 2 : 3];
                altimeter.ReferenceAltitude = efis.minimumsIsRadio ? efis.minimumRadio : efis.minimumsBaro;
                altimeter.RadioMode = efis.minimumsIsRadio;
                // The captain uses minimums elements 0–2 and the first officer uses 3–5. The label
                // needs the first flag, and it is gated by util.blink(2) only while the third flag
                // is set.
                int minimumsOffset = isCaptain ? 0 : 3;
                altimeter.ShowSourceLabel = minimums[minimumsOffset] && (!minimums[2 + minimumsOffset] || BeldaLor.util.blink(2));
                altimeter.Alert = minimums[1 + minimumsOffset];
                modeAnnunciator.AfdsStatus = remoteData.getStringArray("afds")[isCaptain ? 0 : 1];
                modeAnnunciator.NavModes = navModes;
                modeAnnunciator.ModeFlag6 = modeFlag6;
                modeAnnunciator.ModeFlag5 = modeFlag5;
                modeAnnunciator.SideModeFlag = sideModeFlag;
                // This side's flight-mode flag (index 0 for the captain, 1 for the first officer)
                // must be set, and the nav mode codes are checked against 0 and 9.
                bool showTargetPitch = flightModes[isCaptain ? 0 : 1] && navModes[2] != (NavModeEnum)0 && navModes[2] != (NavModeEnum)9;
                bool showTrackBar = flightModes[isCaptain ? 0 : 1] && navModes[1] != (NavModeEnum)0 && navModes[2] != (NavModeEnum)9;

                airspeed.ShowTargetPitch = showTargetPitch;
                airspeed.ShowTrackBar = showTrackBar;
                // The result is null only when flaps are up (or the flag is missing) and speed is
                // at least 200. Otherwise it is min(30, 12 − aoa + pitch). For example, aoa 4 and
                // pitch 5 give 13, while pitch 25 and aoa 2 give 35, capped to 30.
                airspeed.FlightDirectorPitch = (flapsUp == null || flapsUp[0]) && !(speed < 200) ? (double?)null : Math.Min(30, baseFdPitch - aoa + airspeed.Pitch);

                double deviation = navInterpolators[0].value * (invertDeviation ? -1 : 1);
                horizon.Deviation = deviation;
                horizon.IsIls = navStatus[2];
                horizon.IsTo = navStatus[4];
                horizon.IsFrom = navStatus[5];
                bool lateralAlert;
                double radioAltitude = altitudes[isCaptain ? 2 : 3];
                // The alert test is true from the first update at or below 1500 until 2 seconds
                // after the timer starts below. It stays off after that until radio altitude rises
                // above 1500 and the timer resets.
                bool alertTest = radioAltitude <= 1500 && (alertStartTime == DateTime.MinValue || DateTime.Now.Subtract(alertStartTime).TotalSeconds < 2);
                // Evaluated as (below 1500 and modeFlag3 and |deviation| > 1) or the alert test.
                // localizer.Deviation still holds the value assigned later in the previous call.
                bool lateralDeviationExceeded = radioAltitude < 1500 && modeFlag3 && Math.Abs(localizer.Deviation) > 1 || alertTest;
                if (lateralDeviationExceeded)
                {
                    lateralAlert = true;
                }
                else
                {
                    // Without a deviation alert, the lateral alert comes on at or below 1000 only
                    // for nav mode 15 combined with mode 10 or 25 in slot 3.
                    if (navModes[1] == (NavModeEnum)15 && (navModes[3] == (NavModeEnum)10 || navModes[3] == (NavModeEnum)25))
                    {
                        lateralAlert = radioAltitude <= 1000;
                    }
                    else
                    {
                        lateralAlert = false;
                    }
                }
                bool localizerAlert = lateralAlert;
                bool verticalAlert = radioAltitude < 1500 && modeFlag3 && Math.Abs(verticalDeviation.Position) > 1 || alertTest;
                // Uses the same previous-call localizer deviation as above. It is true only when
                // that value is under 1 and lateral mode is 10 or 25.
                bool wideScale = Math.Abs(localizer.Deviation) < 1 && (navModes[1] == (NavModeEnum)10 || navModes[1] == (NavModeEnum)25);
                if (alertStartTime == DateTime.MinValue && alertTest)
                {
                    alertStartTime = DateTime.Now;
                }
                // The timer resets only above 1500. At exactly 1500 it keeps running.
                if (alertStartTime != DateTime.MinValue && radioAltitude > 1500)
                {
                    alertStartTime = DateTime.MinValue;
                }
                localizer.IsAlert = localizerAlert;
                localizer.HideArc = localizerAlert && BeldaLor.util.blink(2);
                localizer.IsWideScale = wideScale;
                // deviation is reused here for the first approach value, which feeds both the
                // heading and the localizer.
                deviation = approachInterpolators[0].value;
                airspeed.Heading = deviation;
                localizer.Deviation = approachInterpolators[0].isNan ? Double.NaN : deviation;
                if (lateralScale != null)
                {
                    localizer.FullScale = lateralScale[0];
                    localizer.Magnitude = lateralScale[1];
                    // Offset and StepSize become NaN when the raw third element is NaN. Otherwise
                    // they take the matching interpolated scale value.
                    localizer.Offset = Double.IsNaN(lateralScale[2]) ? Double.NaN : deviationScaleInterpolators[0].value;
                }
                if (verticalScale != null)
                {
                    verticalDeviation.StartValue = verticalScale[0];
                    verticalDeviation.EndValue = verticalScale[1];
                    verticalDeviation.StepSize = Double.IsNaN(verticalScale[2]) ? Double.NaN : deviationScaleInterpolators[1].value;
                }
                verticalDeviation.IsActive = verticalAlert;
                verticalDeviation.IsHidden = verticalAlert && BeldaLor.util.blink(2);
                // instrumentSwitch is built together with rightArc, so this check also guards it.
                if (rightArc != null)
                {
                    instrumentSwitch.SwitchOn = remoteData.getBool("instrSwitch");
                }
                // The status mode always comes from nav1data element 9, whichever side is shown,
                // and it shows only while util.blink(1) is true.
                if (nav1Data[9] != 0 && BeldaLor.util.blink(1))
                {
                    statusLabel.Mode = (int)nav1Data[9];
                }
                else
                {
                    statusLabel.Mode = 0;
                }
                // Scale type 2 maps to 2 and 1 maps to 1. Any other value, including NaN, maps to
                // 0.
                localizer.Mode = (DeviationIndicator.IndicatorMode)(scaleType[0] == 2 ? 2 : scaleType[0] == 1 ? 1 : 0);
                verticalDeviation.Kind = (ActuatorSymbol.SymbolKind)(scaleType[1] == 2 ? 2 : scaleType[1] == 1 ? 1 : 0);
            }
            if (efisChanged)
            {
                efisChanged = false;
                // BeginInvoke queues the full repaint on the control's UI thread without waiting.
                BeginInvoke(new System.Windows.Forms.MethodInvoker(InvalidateAll));
            }
            // This runs on every call, including when the flag block was skipped.
            modeAnnunciator.UpdateAnnunciators();
        }

        internal override DisplayContainer.PanelFlags GetPanelKind()
        {
            return DisplayContainer.PanelFlags.Displayed;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutControls();
        }

        internal override void RefreshLayout()
        {
            if (InvokeRequired)
            {
                Invoke(new System.Windows.Forms.MethodInvoker(LayoutControls));
            }
            else
            {
                LayoutControls();
            }
            base.RefreshLayout();
        }

        /// <summary>
        /// It returns early while the children are not yet created, for example on a resize that
        /// arrives before the constructor assigns airspeed.
        /// </summary>
        private void LayoutControls()
        {
            if (airspeed == null)
            {
                return;
            }
            // One unit is one percent of the panel size. With an 800×600 panel, the unit is 8×6,
            // so the attitude control is 400×300 and horizon height is 6·55·0.6 = 198.
            float unitX = Width / 100f, unitY = Height / 100f;
            modeAnnunciator.Location = new System.Drawing.Point((int)(10 * unitX), (int)(0 * unitY));
            modeAnnunciator.Width = (int)(unitX * 80);
            modeAnnunciator.Height = (int)(unitY * 5);

            // Only the seat's own side panels exist, so each branch sizes just those.
            if (isCaptain)
            {
                captainNavigation.View.Width = (int)(unitX * 45);
                captainNavigation.View.Height = (int)(unitY * 45);
                captainArc.View.Width = (int)(unitX * 40);
                captainArc.View.Height = (int)(unitY * 40);
            }
            else
            {
                instrumentSwitch.Width = (int)(unitX * 39);
                instrumentSwitch.Height = (int)(unitY * 10);
                rightArc.View.Width = (int)(unitX * 39);
                rightArc.View.Height = (int)(unitY * 39);
                secondaryArc.View.Width = (int)(unitX * 39);
                secondaryArc.View.Height = (int)(unitY * 39);
            }
            altimeter.Width = (int)(unitX * 14);
            altimeter.Height = (int)(unitY * 11);
            airspeed.Width = (int)(unitX * 50);
            airspeed.Height = (int)(unitY * 50);
            localizer.Width = (int)(unitX * 40);
            localizer.Height = (int)(unitY * 3.5f);
            verticalDeviation.Width = (int)(unitX * 11.25f);
            verticalDeviation.Height = (int)(unitY * 40);
            horizon.Width = (int)(unitX * 50);
            horizon.Height = (int)(unitY * 55 * 0.6);
            statusLabel.Width = (int)(unitX * 5);
            statusLabel.Height = (int)(unitY * 5);
            // The captain places the attitude and deviation group on the right half. The first
            // officer places it on the left, with the side panels from 61% across.
            if (isCaptain)
            {
                captainNavigation.View.Location = new System.Drawing.Point((int)(0 * unitX), (int)(10 * unitY));
                altimeter.Location = new System.Drawing.Point((int)(86 * unitX), (int)(52 * unitY));
                airspeed.Location = new System.Drawing.Point((int)(45 * unitX), (int)(10 * unitY));
                localizer.Location = new System.Drawing.Point((int)(50 * unitX), (int)(60 * unitY));
                verticalDeviation.Location = new System.Drawing.Point((int)(95 * unitX), (int)(15 * unitY));
                captainArc.View.Location = new System.Drawing.Point((int)(0 * unitX), (int)(60 * unitY));
                horizon.Location = new System.Drawing.Point((int)(45 * unitX), (int)(65 * unitY));
                statusLabel.Location = new System.Drawing.Point((int)(0 * unitX), (int)(0 * unitY));
            }
            else
            {
                altimeter.Location = new System.Drawing.Point((int)(41 * unitX), (int)(52 * unitY));
                airspeed.Location = new System.Drawing.Point((int)(0 * unitX), (int)(10 * unitY));
                localizer.Location = new System.Drawing.Point((int)(5 * unitX), (int)(60 * unitY));
                verticalDeviation.Location = new System.Drawing.Point((int)(50 * unitX), (int)(15 * unitY));
                horizon.Location = new System.Drawing.Point((int)(0 * unitX), (int)(65 * unitY));
                instrumentSwitch.Location = new System.Drawing.Point((int)(61 * unitX), (int)(10 * unitY));
                rightArc.View.Location = new System.Drawing.Point((int)(61 * unitX), (int)(20 * unitY));
                secondaryArc.View.Location = new System.Drawing.Point((int)(61 * unitX), (int)(60 * unitY));
                statusLabel.Location = new System.Drawing.Point((int)(90 * unitX), (int)(0 * unitY));
            }
        }

        /// <summary>
        /// Invalidate(true) repaints this panel and all its child controls.
        /// </summary>
        void InvalidateAll()
        {
            Invalidate(true);
        }

    }
}
