/*
 * Builds a primary flight display panel from child gauge controls, lays them out in percentages of
 * the panel size, and fills them from remote simulation data. ApplyRemoteData stores the latest
 * remote, TCAS and side-specific EFIS records and feeds every registered Interpolator.
 * PullInterpolatedValues then reads those smoothed values and the stored remote arrays and pushes
 * them into the child controls. Because the pull reads fields the apply step sets, ApplyRemoteData
 * must run before PullInterpolatedValues. State carried between pulls includes the flight director
 * edge flags, the EFIS-updated flag and the final-approach timer, and OnPaint draws the overlay
 * under the children.
 */
using ObdeTro;
using BeldaLor;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Gauges
{
    /// <summary>
    /// One instance serves one side. isCaptainSide picks index 0 or 1 in most side-dependent
    /// arrays, with a few arrays using 0/2 or 0/3 offsets instead.
    /// </summary>
    class PrimaryFlightDisplay : CockpitPanelBase
    {
        /// <summary>
        /// Fixed en-US culture shared by all instances, so formatting does not depend on the
        /// machine's locale.
        /// </summary>
        public static IFormatProvider invariantFormat = CultureInfo.GetCultureInfo("en-US");

        /// <summary>
        /// Starts as an empty EFIS record so ApplyRemoteData can read its update counter, and the
        /// pull can read minimumsIsRadio, before the first two-element EFIS array arrives.
        /// </summary>
        internal ObdeTro.EFIS efisData = new ObdeTro.EFIS();

        /// <summary>
        /// extendedFeatureEnabled is rewritten on every full pull from features[3].
        /// </summary>
        public bool isCaptainSide, extendedFeatureEnabled;

        /// <summary>
        /// One four-element array per enum label, seeded with NaN/NCD placeholders in the
        /// constructor and replaced wholesale on each full pull. Lookups here use only index 0 or
        /// 1.
        /// </summary>
        public Dictionary<Zentenor429.DataLabelsEnum, Zentenor429.DataStruct[]> zentenorLabels;

        /// <summary>
        /// Index 0 drives Pitch and index 2 drives LateralOffset in PullInterpolatedValues.
        /// </summary>
        Interpolator[] attitudeValues = { new Interpolator("pitch", 0, 60, true), new Interpolator("bank", 0, 60, true), new Interpolator("slip", 0, 4, false) };
        /// <summary>
        /// Both entries read the same "fpv" key at indices 0 and 1. They become the attitude
        /// indicator's VerticalSpeed and LateralAcceleration.
        /// </summary>
        Interpolator[] flightPathValues = { new Interpolator("fpv", 0, 30, false), new Interpolator("fpv", 1, 30, false) };
        /// <summary>
        /// Besides normal feeding, these are set directly from "params" in ApplyRemoteData. They
        /// are also snapped to "fd" when the autopilot or director flag turns on, and the
        /// constructor marks them inhibitJump.
        /// </summary>
        Interpolator[] flightDirectorValues = { new Interpolator("fd", 0, 7, false), new Interpolator("fd", 1, 4, false) };
        /// <summary>
        /// Only index 1 (captain) or 3 (other side) is read, as the heading indicator's Track.
        /// </summary>
        Interpolator[] headingValues = { new Interpolator("heading1", 0, 90, true), new Interpolator("heading1", 1, 90, true), new Interpolator("heading2", 0, 90, true), new Interpolator("heading2", 1, 90, true) };
        /// <summary>
        /// Index 0 is the speed bug, 1 the selected altitude, 2 the heading bug and 3 the vertical
        /// speed bug, as read in PullInterpolatedValues.
        /// </summary>
        Interpolator[] mcpValues = { new Interpolator("mcp", 0, 100, false), new Interpolator("mcp", 1, 1000, false), new Interpolator("mcp", 2, 300, true), new Interpolator("mcp", 3, 1000, false) };
        /// <summary>
        /// Index 0 is seeded with 340 in the constructor. Each entry is displayed only while the
        /// matching "maxSpeed" element is nonzero.
        /// </summary>
        Interpolator[] speedLimitValues = { new Interpolator("maxSpeed", 0, 100, false), new Interpolator("maxSpeed", 1, 100, false) };
        Interpolator landingAltitude = new Interpolator("landAlt", 0, 30, false);
        Interpolator acceleration = new Interpolator("acceleration", 0, 5, false);
        /// <summary>
        /// Built without a remote key and left out of the interpolators list. ApplyRemoteData feeds
        /// it from the side's EFIS record instead.
        /// </summary>
        Interpolator qnhValue = new Interpolator(100, false);
        /// <summary>
        /// Index 0 is baro and index 1 is radio minimums. Like qnhValue, they are fed from the EFIS
        /// record rather than the remote key loop.
        /// </summary>
        Interpolator[] minimumsValues = { new Interpolator(1000, false), new Interpolator(1000, false) };
        Interpolator angleOfAttack = new Interpolator("aoa", 0, 10, false);
        /// <summary>
        /// Both read element 2 of their key. Their values are used only when the matching raw
        /// lat[2] or vert[2] is not NaN.
        /// </summary>
        Interpolator[] ianValues = { new Interpolator("ianLateral", 2, 1, false), new Interpolator("ianVertical", 2, 100, false) };
        /// <summary>
        /// These, and the arrays below, are created in the constructor because their source index
        /// depends on isCaptainSide.
        /// </summary>
        Interpolator rollValue, headingValue, verticalSpeedValue, glideSlopeValue;
        Interpolator[] approachDeviations;
        Interpolator[] minMaxSpeedValues;
        Interpolator altitudeValue, radioAltitudeValue, airspeedValue;
        public RadioAltimeterPanel speedBugIndicator;
        public AttitudeIndicator2 attitudeIndicator;
        public AltimeterPanel altimeter;
        public SpeedTapeControl speedTape;
        public HeadingIndicator headingIndicator;
        public NavModeDisplay navModeBar;
        public DeviationIndicator localizerBar;
        public ActuatorSymbol glideslopeBar;
        public ReadoutPanel approachInfo;
        public AutopilotDisplay autopilotStatus;
        public MinimumsDisplay baroMinimums, radioMinimums;
        public WarningDisplay messageBox;
        public StatusLabel instrSwitchWarning, dataSourceWarning;
        public DialGauge aoaIndicator;
        public TextReadout2 speedReferenceLabel;
        public ReferencePanel vRefIndicator;
        public CaptionPanel statusBanner;
        /// <summary>
        /// Every interpolator in this list is fed on each ApplyRemoteData. qnhValue and
        /// minimumsValues are not in it.
        /// </summary>
        List<Interpolator> interpolators = new List<Interpolator>();
        /// <summary>
        /// Previous pull's ap and fd1 results. They are used to detect the pull in which each turns
        /// on, so the director cues are snapped only once.
        /// </summary>
        private bool fd1WasActive, fd2WasActive;
        private ObdeTro.RemoteData remoteData;
        private BeldaLor.TCASData tcasData;
        /// <summary>
        /// Set when the EFIS update counter changes, and cleared by the pull after it queues a full
        /// repaint.
        /// </summary>
        private bool efisUpdated;
        /// <summary>
        /// Null when there is no rate. Otherwise "PAUSE" or a value such as "2x", shown flashing in
        /// the attitude indicator.
        /// </summary>
        private string simRateText;
        /// <summary>
        /// DateTime.MinValue means the final-approach timer is not running.
        /// </summary>
        private DateTime finalModeStart = DateTime.MinValue;

        /// <summary>
        /// Order matters here. Label placeholders and children are created first, then the
        /// side-dependent interpolators, then controls and list entries are registered, and only
        /// then is ApplyLayout called, once every child it positions exists.
        /// </summary>
        public PrimaryFlightDisplay(bool isCaptainSide)
        {
            this.isCaptainSide = isCaptainSide;
            zentenorLabels = new Dictionary<Zentenor429.DataLabelsEnum, Zentenor429.DataStruct[]>();
            // Four NaN/NCD placeholders per label let [label][0 or 1] lookups succeed before any
            // remote data arrives.
            foreach (Zentenor429.DataLabelsEnum label in Enum.GetValues(typeof(Zentenor429.DataLabelsEnum)))
                zentenorLabels.Add(label, new Zentenor429.DataStruct[] {
                    new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NCD, null, null),
                    new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NCD, null, null),
                    new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NCD, null, null),
                    new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NCD, null, null)
                });
            speedBugIndicator = new RadioAltimeterPanel(this);
            attitudeIndicator = new AttitudeIndicator2(this);
            altimeter = new AltimeterPanel(this);
            speedTape = new SpeedTapeControl(this, true);
            headingIndicator = new HeadingIndicator(this);
            navModeBar = new NavModeDisplay(this);
            localizerBar = new DeviationIndicator(this, false);
            glideslopeBar = new ActuatorSymbol(this, false);
            autopilotStatus = new AutopilotDisplay(this);
            approachInfo = new ReadoutPanel(this);
            baroMinimums = new MinimumsDisplay(false, this);
            radioMinimums = new MinimumsDisplay(true, this);
            messageBox = new WarningDisplay(this);
            instrSwitchWarning = new StatusLabel(this, 20, 5);
            dataSourceWarning = new StatusLabel(this, 15, 8);
            vRefIndicator = new ReferencePanel(this);
            speedReferenceLabel = new TextReadout2(this);
            aoaIndicator = new DialGauge(this);
            statusBanner = new CaptionPanel(this);
            // Captain side reads element 0 of each label and the other side element 1.
            altitudeValue = new Interpolator(Zentenor429.DataLabelsEnum.ADR_ALTITUDE, isCaptainSide ? 0 : 1, 10000, false);
            radioAltitudeValue = new Interpolator(Zentenor429.DataLabelsEnum.RadioAltitude, isCaptainSide ? 0 : 1, 300, false);
            airspeedValue = new Interpolator(Zentenor429.DataLabelsEnum.ADR_IAS, isCaptainSide ? 0 : 1, 500, false);
            // The key is side-specific. Index 0 feeds the localizer deviation and index 1 the
            // glideslope position.
            approachDeviations = new Interpolator[] {
            new Interpolator(isCaptainSide ? "app1data" : "app2data", 0, 100, false),
            new Interpolator(isCaptainSide ? "app1data" : "app2data", 1, 100, false)
        };
            headingValue = new Interpolator(Zentenor429.DataLabelsEnum.IR_HEADING, isCaptainSide ? 0 : 1, 90, true);
            rollValue = new Interpolator(Zentenor429.DataLabelsEnum.IR_BANK, isCaptainSide ? 0 : 1, 60, true);
            verticalSpeedValue = new Interpolator(Zentenor429.DataLabelsEnum.IR_VS, isCaptainSide ? 0 : 1, 4000, false);
            glideSlopeValue = new Interpolator(Zentenor429.DataLabelsEnum.NAV_ILS_GS, isCaptainSide ? 0 : 1, 100, false);
            minMaxSpeedValues = new[] {
            new Interpolator(Zentenor429.DataLabelsEnum.SMYD_SPEEDTAPE_VSS, isCaptainSide ? 0 : 1, 30, false),
            new Interpolator(Zentenor429.DataLabelsEnum.maximumSpeed, isCaptainSide ? 0 : 1, 30, false)
        };
            // In WinForms, controls added first sit highest in the z-order, so speedBugIndicator
            // starts above the other children. The pull later removes, re-adds and re-fronts it.
            Controls.Add(speedBugIndicator);
            Controls.Add(attitudeIndicator);
            Controls.Add(baroMinimums);
            Controls.Add(radioMinimums);
            Controls.Add(vRefIndicator);
            Controls.Add(altimeter);
            Controls.Add(speedTape);
            Controls.Add(headingIndicator);
            Controls.Add(navModeBar);
            Controls.Add(localizerBar);
            Controls.Add(glideslopeBar);
            Controls.Add(autopilotStatus);
            Controls.Add(approachInfo);
            Controls.Add(messageBox);
            Controls.Add(aoaIndicator);
            Controls.Add(instrSwitchWarning);
            Controls.Add(dataSourceWarning);
            Controls.Add(speedReferenceLabel);
            // The order of this list is the order in which ApplyRemoteData feeds the
            // interpolators.
            interpolators.AddRange(attitudeValues);
            interpolators.AddRange(flightPathValues);
            interpolators.AddRange(flightDirectorValues);
            interpolators.Add(altitudeValue);
            interpolators.Add(radioAltitudeValue);
            interpolators.Add(airspeedValue);
            interpolators.Add(acceleration);
            interpolators.Add(verticalSpeedValue);
            interpolators.AddRange(headingValues);
            interpolators.Add(headingValue);
            interpolators.AddRange(mcpValues);
            interpolators.AddRange(approachDeviations);
            interpolators.AddRange(minMaxSpeedValues);
            interpolators.Add(landingAltitude);
            interpolators.AddRange(speedLimitValues);
            interpolators.Add(angleOfAttack);
            interpolators.AddRange(ianValues);
            interpolators.Add(glideSlopeValue);
            interpolators.Add(rollValue);
            this.flightDirectorValues[0].inhibitJump = this.flightDirectorValues[1].inhibitJump = this.angleOfAttack.inhibitJump = true;
            // Seed values so the first speed limit and QNH readings have numbers before any EFIS
            // or remote feed.
            speedLimitValues[0].@set(340);
            qnhValue.@set(1013);
            // Lay out now that all children exist. Double buffering reduces flicker from the full
            // clear in OnPaint.
            ApplyLayout();
            DoubleBuffered = true;
        }

        /// <summary>
        /// Applies the form's text quality setting, clears to the panel background, then draws the
        /// overlay for the current state. Child controls paint themselves on top.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            DisplayForm.instance.ApplyTextQuality(e.Graphics);
            e.Graphics.Clear(Palette.tftBackground);
            DrawOverlay(e.Graphics, GetOverlayState());
        }

        /// <summary>
        /// Invoke is synchronous, so when this is called off the UI thread the layout is finished
        /// before base.RefreshLayout runs.
        /// </summary>
        internal override void RefreshLayout()
        {
            if (InvokeRequired)
                Invoke(new MethodInvoker(ApplyLayout));
            else
                ApplyLayout();
            base.RefreshLayout();
        }

        /// <summary>
        /// th and tv are one percent of width and height, and each child is placed in those units.
        /// For an 800x600 panel, th=8 and tv=6, so the attitude indicator sits at (160,150) with a
        /// 400x300 size.
        /// </summary>
        void ApplyLayout()
        {
            if (navModeBar == null)
                return; // happens at startup
            float th = Width / 100f, tv = Height / 100f;
            navModeBar.Location = new Point((int)(20 * th), (int)(2 * tv));
            navModeBar.Width = (int)(th * 50);
            navModeBar.Height = (int)(tv * 8);
            approachInfo.Location = new Point((int)(20 * th), (int)(13.5 * tv));
            approachInfo.Width = (int)(th * 17);
            approachInfo.Height = (int)(tv * 6.5);
            autopilotStatus.Location = new Point((int)(37.5 * th), (int)(10 * tv));
            autopilotStatus.Width = (int)(th * 15);
            autopilotStatus.Height = (int)(tv * 14.5);
            aoaIndicator.Location = new Point((int)(58 * th), (int)(10 * tv));
            aoaIndicator.Width = (int)(th * 12);
            aoaIndicator.Height = (int)(tv * 12);
            // A ccs setup value of 0 puts the radio altimeter panel low and wide. Any other value
            // puts it top right and square.
            if (DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.ccs) == 0)
            {
                // non CCS
                int w = 14;
                // w / 2 is integer division: 14 / 2 = 7, so x = 38 * th, which is 304 px when
                // th=8.
                speedBugIndicator.Location = new Point((int)((45 - w / 2) * th), (int)(70 * tv));
                speedBugIndicator.Width = (int)(th * w);
                speedBugIndicator.Height = (int)(tv * 5);
            }
            else
            {
                // CCS
                speedBugIndicator.Location = new Point((int)(60 * th), (int)(11 * tv));
                speedBugIndicator.Width = (int)(th * 14);
                speedBugIndicator.Height = (int)(tv * 14);
            }
            attitudeIndicator.Location = new Point((int)(20 * th), (int)(25 * tv));
            attitudeIndicator.Width = (int)(th * 50);
            attitudeIndicator.Height = (int)(tv * 50);
            localizerBar.Location = new Point((int)(25 * th), (int)(75 * tv));
            localizerBar.Width = (int)(th * 40);
            localizerBar.Height = (int)(tv * 4);
            glideslopeBar.Location = new Point((int)(70 * th), (int)(30 * tv));
            glideslopeBar.Width = (int)(th * 3);
            glideslopeBar.Height = (int)(tv * 40);
            headingIndicator.Location = new Point((int)(20 * th), (int)(85 * tv));
            headingIndicator.Width = (int)(th * 50);
            headingIndicator.Height = (int)(tv * 15);
            instrSwitchWarning.Location = new Point((int)(72.5 * th), (int)(95 * tv));
            instrSwitchWarning.Width = (int)(th * 20);
            instrSwitchWarning.Height = (int)(tv * 5);
            dataSourceWarning.Location = new Point((int)(4 * th), (int)(92 * tv));
            dataSourceWarning.Width = (int)(th * 15);
            dataSourceWarning.Height = (int)(tv * 8);
            altimeter.Location = new Point((int)(74 * th), (int)(5 * tv));
            altimeter.Width = (int)(th * 25);
            altimeter.Height = (int)(tv * 90);
            speedTape.Location = new Point((int)(4 * th), (int)(5 * tv));
            speedTape.Width = (int)(th * 16);
            speedTape.Height = (int)(tv * 87);
            // Radio and baro minimums share one rectangle. The pull's queued visibility update
            // shows at most one of them.
            radioMinimums.Location = new Point((int)(56 * th), (int)(78 * tv));
            radioMinimums.Width = (int)(th * 14);
            radioMinimums.Height = (int)(tv * 7);
            baroMinimums.Location = new Point((int)(56 * th), (int)(78 * tv));
            baroMinimums.Width = (int)(th * 14);
            baroMinimums.Height = (int)(tv * 7);
            messageBox.Location = new Point((int)(33 * th), (int)(79 * tv));
            messageBox.Width = (int)(th * 24);
            messageBox.Height = (int)(tv * 7);
            vRefIndicator.Location = new Point((int)(20 * th), (int)(80 * tv));
            vRefIndicator.Width = (int)(th * 13);
            vRefIndicator.Height = (int)(tv * 5);
            speedReferenceLabel.Location = new Point((int)(20 * th), (int)(20 * tv));
            speedReferenceLabel.Width = (int)(th * 17);
            speedReferenceLabel.Height = (int)(tv * 5);
            // The caption panel spans the whole panel.
            statusBanner.Location = new Point((int)(0 * th), (int)(0 * tv));
            statusBanner.Width = (int)(th * 100);
            statusBanner.Height = (int)(tv * 100);
        }

        /// <summary>
        /// The base handler runs first so its Resize event fires, then the children are
        /// repositioned to the new percentages.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ApplyLayout();
        }

        /// <summary>
        /// Only stores and feeds data. Control updates happen later in PullInterpolatedValues.
        /// </summary>
        internal override void ApplyRemoteData(ObdeTro.RemoteData remoteData, ObdeTro.EFIS[] efisData, ObdeTro.RouteData routeData, BeldaLor.TCASData tcasData)
        {
            this.remoteData = remoteData;
            this.tcasData = tcasData;
            // The old counter is captured before efisData is replaced, so the comparison below is
            // against the previous record.
            int oldUpdate = 0;
            if (this.efisData != null)
                oldUpdate = this.efisData.update;
            // Only a two-element array is accepted. Otherwise the previous EFIS record is kept and
            // efisUpdated is left as it was.
            if (efisData != null && efisData.Length == 2)
            {
                this.efisData = efisData[isCaptainSide ? 0 : 1];
                qnhValue.feed(this.efisData.qnhMillibar);
                minimumsValues[0].feed(this.efisData.minimumsBaro);
                minimumsValues[1].feed(this.efisData.minimumRadio);
                // Plain assignment: a second call with an unchanged counter before the next pull
                // sets the flag back to false.
                efisUpdated = this.efisData.update != oldUpdate;
            }

            if (remoteData != null)
            {
                // A missing rate gives null text, a rate below 0.1 gives "PAUSE", and a rate of 2
                // gives "2x".
                var simrate = remoteData.getDouble("simrate");
                simRateText = simrate == null ? null : simrate < 0.1 ? "PAUSE" : simrate.ToString() + "x";
                // AP/FD
                var apAndFd = ((BeldaLor.RemoteData)remoteData).getDoubleArray("params");
                if (apAndFd != null)
                {
                    // The multipliers 7 and 4 equal the numeric constructor arguments of these two
                    // interpolators.
                    flightDirectorValues[0].set(apAndFd[0] * 7);
                    flightDirectorValues[1].set(apAndFd[1] * 4);
                }
            }
            else simRateText = null;
            // This runs even when remoteData is null; the cast then passes null to each feed.
            foreach (var it in interpolators)
                it.feed((BeldaLor.RemoteData)remoteData);
        }

        /// <summary>
        /// Runs in three parts. Interpolated values are copied first. The large block runs only
        /// when the remote data has a "nav1status" entry. The flag expiry at the end runs on every
        /// call.
        /// </summary>
        internal override void PullInterpolatedValues()
        {
            attitudeIndicator.Pitch = attitudeValues[0].value;
            attitudeIndicator.LateralOffset = attitudeValues[2].value;
            attitudeIndicator.FlightPathAngle = this.flightDirectorValues[0].value;
            attitudeIndicator.TrackAngle = this.flightDirectorValues[1].value;
            attitudeIndicator.VerticalSpeed = (float)this.flightPathValues[0].value;
            attitudeIndicator.LateralAcceleration = (float)this.flightPathValues[1].value;
            // The annunciation is cleared whenever blink(1) is true, so the rate text shows only
            // in the other phase.
            attitudeIndicator.CenterAnnunciation = BeldaLor.util.blink(1) ? null : this.simRateText;
            var aoa = angleOfAttack.value;
            // Used in the pitch-limit formula below.
            const double stallAlpha = 12;
            double airspeed = airspeedValue.value;
            // The clamp keeps the tape within 0–500, so -3 becomes 0 and 520 becomes 500. The
            // clamped value is also used by the highlight and pitch-limit checks.
            if (airspeed < 0)
                airspeed = 0;
            else if (airspeed > 500)
                airspeed = 500;
            speedTape.CurrentSpeed = airspeed;
            speedTape.BugSpeed = mcpValues[0].value;
            speedTape.MinimumSpeed = minMaxSpeedValues[0].value;
            speedTape.MaximumSpeed = minMaxSpeedValues[1].value;
            // Min/max speeds are shown only when the minimum speed's flag is NO.
            speedTape.ShowMinMaxSpeeds = minMaxSpeedValues[0].ARINCflag == Zentenor429.DataFlags.NO;
            altimeter.SelectedAltitude = mcpValues[1].value;
            altimeter.VerticalSpeedBug = mcpValues[3].value;
            altimeter.ShowAltitudeTrend = landingAltitude.isAvailable;
            altimeter.TargetAltitude = landingAltitude.value;
            // A NaN deviation is passed through as NaN rather than the interpolated number.
            glideslopeBar.Position = approachDeviations[1].isNan ? double.NaN : approachDeviations[1].value;
            // AoA is shown only when pfdAnnunPosition is 1 and ccs is not 1. Off the UI thread the
            // change is queued with BeginInvoke.
            bool showAoa = DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.pfdAnnunPosition) == 1 && DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.ccs) != 1;
            if (aoaIndicator.InvokeRequired)
                aoaIndicator.BeginInvoke(new MethodInvoker(() => aoaIndicator.Visible = showAoa));
            else
                aoaIndicator.Visible = showAoa;
            if (aoaIndicator.Visible)
                aoaIndicator.Value = aoa;
            attitudeIndicator.ShowHeadingMode = DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.efisDataView) == 1;
            // A "nav1status" key is the gate for the full update; both nav status arrays are read
            // from the same payload.
            if (remoteData != null && ((BeldaLor.RemoteData)remoteData).boolData.ContainsKey("nav1status"))
            {
                // Replaces every label's placeholder array with the remote array for that label.
                foreach (Zentenor429.DataLabelsEnum key in Enum.GetValues(typeof(Zentenor429.DataLabelsEnum)))
                    zentenorLabels[key] = ((BeldaLor.RemoteData)remoteData).getZENTENOR429Array(key);

                double[] flapSpeed = ((BeldaLor.RemoteData)remoteData).getDoubleArray("flapSpeed");
                double[] nav1 = ((BeldaLor.RemoteData)remoteData).getDoubleArray("nav1data"), nav2 = ((BeldaLor.RemoteData)remoteData).getDoubleArray("nav2data"),
                    speed = ((BeldaLor.RemoteData)remoteData).getDoubleArray("speed");
                var navStatus = ((BeldaLor.RemoteData)remoteData).getBoolArray(isCaptainSide ? "nav1status" : "nav2status");
                var navModes = remoteData.getNavModes();
                var flightmodes = ((BeldaLor.RemoteData)remoteData).getBoolArray("flightmodes");
                bool[] aas = ((BeldaLor.RemoteData)remoteData).getBoolArray("aas"), warnings = ((BeldaLor.RemoteData)remoteData).getBoolArray("warnings"),
                    mins = ((BeldaLor.RemoteData)remoteData).getBoolArray("min");
                double[] mcp = ((BeldaLor.RemoteData)remoteData).getDoubleArray("mcp"), maxSpeed = ((BeldaLor.RemoteData)remoteData).getDoubleArray("maxSpeed"),
                    alt = ((BeldaLor.RemoteData)remoteData).getDoubleArray("alt");
                var flapsup = ((BeldaLor.RemoteData)remoteData).getBoolArray("flapsup");
                double[] irsState = ((BeldaLor.RemoteData)remoteData).getDoubleArray("irsState");
                double[] bug5 = ((BeldaLor.RemoteData)remoteData).getDoubleArray("bug5");
                bool[] deu = ((BeldaLor.RemoteData)remoteData).getBoolArray("DEU");
                bool[] radioFailure = ((BeldaLor.RemoteData)remoteData).getBoolArray("radioFailure");
                double[] vref = ((BeldaLor.RemoteData)remoteData).getDoubleArray("vref");
                var afds = ((BeldaLor.RemoteData)remoteData).getStringArray("afds");
                // irsState is truncated to int and used as bits. Bit 1 shows the selected altitude
                // and flight path, bit 2 the ground speed and bit 4 the heading bug. A value of 5
                // shows altitude and bug but hides ground speed.
                int irsFields = (int)irsState[isCaptainSide ? 0 : 1];
                var spdRefText = remoteData.getString("spdRefText");

                double[] nav = isCaptainSide ? nav1 : nav2;
                double[] lat = ((BeldaLor.RemoteData)remoteData).getDoubleArray("ianLateral"),
                    vert = ((BeldaLor.RemoteData)remoteData).getDoubleArray("ianVertical");
                double[] scaleType = ((BeldaLor.RemoteData)remoteData).getDoubleArray(isCaptainSide ? "scaleTypeCapt" : "scaleTypeFO");
                bool[] ilsCourseMismatch = ((BeldaLor.RemoteData)remoteData).getBoolArray("ILSCourseMismatch");
                var fdFail = ((BeldaLor.RemoteData)remoteData).getBoolArray("fdFail");
                var scaleSource = ((BeldaLor.RemoteData)remoteData).getStringArray("scaleSource");
                var customMessages = ((BeldaLor.RemoteData)remoteData).getStringArray("PFDCustomMessages");
                instrSwitchWarning.LabelText = remoteData.getBool("instrSwitch") ? "INSTR SWITCH" : null;
                instrSwitchWarning.warning = true;
                altimeter.ShowSelectedAltitude = (irsFields & 1) != 0;
                headingIndicator.BugVisible = (irsFields & 4) != 0;
                speedTape.ShowGroundSpeed = (irsFields & 2) != 0;
                // Remote text is shown as a non-warning. Without it, DEU[1] shows "DSPLY SOURCE"
                // as a warning.
                if (spdRefText != null)
                {
                    dataSourceWarning.LabelText = spdRefText;
                    dataSourceWarning.warning = false;
                }
                else
                {
                    dataSourceWarning.LabelText = deu[1] ? "DSPLY SOURCE" : null;
                    dataSourceWarning.warning = true;
                }

                // Both nav status elements 0 and 2 must be true.
                bool navValid = navStatus[0] && navStatus[2];
                // Both need the side's flight-mode flag and navModes[2] not FLARE. ap also needs
                // navModes[2] not NONE, and fd1 needs navModes[1] not NONE.
                bool ap = flightmodes[isCaptainSide ? 0 : 1] && navModes[2] != ObdeTro.NavModeEnum.NONE && navModes[2] != ObdeTro.NavModeEnum.FLARE,
                    fd1 = flightmodes[isCaptainSide ? 0 : 1] && navModes[1] != ObdeTro.NavModeEnum.NONE && navModes[2] != ObdeTro.NavModeEnum.FLARE;
                bool atOrAltMode = flightmodes[2];
                bool altHold = flightmodes[3];
                bool directorFlying = flightmodes[5];
                bool autothrottle = flightmodes[6];
                var atMode = flightmodes[isCaptainSide ? 12 : 13];
                var spdClosed = navModes[1] == ObdeTro.NavModeEnum.FLARE || navModes[2] == ObdeTro.NavModeEnum.rollout;

                // On the pull where ap or fd1 turns on, the director interpolator and indicator
                // jump straight to the raw "fd" value. Updating the WasActive flags afterwards
                // makes this happen once per activation.
                if (!fd1WasActive && ap)
                    flightDirectorValues[0].set(attitudeIndicator.FlightPathAngle = ((BeldaLor.RemoteData)remoteData).getDoubleArray("fd")[0]);
                if (!fd2WasActive && fd1)
                    flightDirectorValues[1].set(attitudeIndicator.TrackAngle = ((BeldaLor.RemoteData)remoteData).getDoubleArray("fd")[1]);
                fd1WasActive = ap;
                fd2WasActive = fd1;
                // When fdFail is absent, the previous ShowFlightDirector setting is kept.
                if (fdFail != null)
                    attitudeIndicator.ShowFlightDirector = fdFail[isCaptainSide ? 0 : 1];
                speedReferenceLabel.Text = scaleSource == null ? null : scaleSource[isCaptainSide ? 0 : 1];
                attitudeIndicator.ShowRadioAltitude = navValid && DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.fltDirCond) == 1;
                attitudeIndicator.ShowFlightPath = (irsFields & 1) != 0;
                // Trend is the interpolated acceleration times 1.944 while the flight path is
                // shown, so 2 gives 3.888, and 0 otherwise.
                speedTape.SpeedTrend = attitudeIndicator.ShowFlightPath ? acceleration.value * 1.944 : 0;
                navModeBar.NavModes = navModes;
                navModeBar.Extended = atMode;
                var afdsArmed = afds[isCaptainSide ? 0 : 1];
                // Only the "AUTOPILOT" label flashes, blanked in the blink phase. Other labels
                // stay steady.
                if (afdsArmed == "AUTOPILOT" && BeldaLor.util.blink(1))
                    afdsArmed = null;
                autopilotStatus.ModeLabel = afdsArmed;
                autopilotStatus.CwsPVisible = directorFlying;
                autopilotStatus.CwsRVisible = autothrottle;
                autopilotStatus.greenMode = spdClosed;
                // approachStrings holds caption/unit pairs: elements 0/1 for the captain and 2/3
                // for the other side.
                approachInfo.Caption = ((BeldaLor.RemoteData)remoteData).getStringArray("approachStrings")[isCaptainSide ? 0 : 2];
                approachInfo.Unit = ((BeldaLor.RemoteData)remoteData).getStringArray("approachStrings")[isCaptainSide ? 1 : 3];
                double[] wpPtr = ((BeldaLor.RemoteData)remoteData).getDoubleArray(isCaptainSide ? "app1data" : "app2data");
                approachInfo.Channel = (int)nav[0];
                approachInfo.IsAlarmed = ilsCourseMismatch[isCaptainSide ? 0 : 1];
                approachInfo.Reading = (float)wpPtr[2];
                // The reading is hidden when its source element is NaN.
                approachInfo.ShowValue = !double.IsNaN(wpPtr[2]);
                attitudeIndicator.AttitudeFlag = zentenorLabels[Zentenor429.DataLabelsEnum.IR_BANK][isCaptainSide ? 0 : 1].Flag;
                attitudeIndicator.Roll = rollValue.value;
                // heading pointer
                headingIndicator.SourceStatus = zentenorLabels[Zentenor429.DataLabelsEnum.IR_HEADING][isCaptainSide ? 0 : 1].Flag;
                headingIndicator.Heading = headingValue.value;
                headingIndicator.Track = headingValues[isCaptainSide ? 1 : 3].value;
                headingIndicator.BugHeading = mcpValues[2].value;
                // altitude
                var altZentenor = zentenorLabels[Zentenor429.DataLabelsEnum.ADR_ALTITUDE][isCaptainSide ? 0 : 1];
                altimeter.AltitudeStatus = altZentenor.Flag;
                // Passes the interpolated altitude, the remote "qnh" (0 when missing) and the
                // side's smoothed QNH to the EFIS record's indicatedAlt.
                altimeter.TapeAltitude = efisData.indicatedAlt(altitudeValue.value, remoteData.getDoubleOrZero("qnh"), qnhValue.value);
                altimeter.ShowVerticalSpeedBug = atOrAltMode;
                altimeter.altitude = mcp[1];
                altimeter.ShowTapeFrame = aas[0];
                altimeter.AltitudeAlert = aas[1] && BeldaLor.util.blink(1);
                altimeter.ShowAltitudeDisagree = warnings[0];
                altimeter.IsWarning = warnings[isCaptainSide ? 1 : 2];
                // Radio minimums are offset by TargetAltitude while baro minimums are used as is.
                // With radio 200 and target 1500 the result is 1700.
                altimeter.MinimumsAltitude = minimumsValues[efisData.minimumsIsRadio ? 1 : 0].value + (efisData.minimumsIsRadio ? altimeter.TargetAltitude : 0);
                var vsZentenor = zentenorLabels[Zentenor429.DataLabelsEnum.IR_VS][isCaptainSide ? 0 : 1];
                altimeter.VerticalSpeedStatus = vsZentenor.Flag;
                altimeter.VerticalSpeed = verticalSpeedValue.value;
                headingIndicator.DisplayedHeading = (int)mcp[2];
                var speedZentenor = zentenorLabels[Zentenor429.DataLabelsEnum.ADR_IAS][isCaptainSide ? 0 : 1];
                speedTape.DataStatus = speedZentenor.Flag;
                speedTape.IasDisagree = warnings[5];
                speedTape.RotationSpeed = remoteData.getDoubleOrZero("extraTakeoffBug");
                speedTape.DisplayedSpeed = mcp[0];
                // A zero maxSpeed element shows 0 instead of the interpolated limit.
                speedTape.SecondarySpeed = maxSpeed[1] == 0 ? 0 : speedLimitValues[1].value;
                speedTape.SelectedSpeed = maxSpeed[0] == 0 ? 0 : speedLimitValues[0].value;
                speedTape.VSpeeds = ((BeldaLor.RemoteData)remoteData).getDoubleArray("vspeeds");
                speedTape.MachNumber = speed[3];
                speedTape.GroundSpeed = speed[2];
                speedTape.ShowMach = flightmodes[4];
                speedTape.TargetMach = mcp[5];
                speedTape.ReferenceSpeed = vRefIndicator.ReferenceValue = remoteData.getDoubleOrZero("vref");
                // Count comes from vref[1] when the array has at least two elements, and is 30
                // otherwise.
                vRefIndicator.Count = vref != null && vref.Length > 1 ? (int)vref[1] : 30;
                speedTape.BugTarget = bug5 != null ? bug5[0] : (double?)null;
                double[] v2 = ((BeldaLor.RemoteData)remoteData).getDoubleArray("v2");
                speedTape.ApproachSpeed = v2 == null ? 0 : v2[0];
                speedTape.SetTargets(flapSpeed);
                // Airborne highlighting has hysteresis. It turns on below two thirds of the way
                // from minimum to maximum speed and off above maximum. With min 120 and max 180 it
                // turns on below 160 and off above 180. On the ground it is cleared.
                if (DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.takeoffAvionics) == 1)
                {
                    bool onGround = ((BeldaLor.RemoteData)remoteData).getBoolArray("groundState")[0];
                    if (!onGround)
                    {
                        double triggerSpeed = speedTape.MinimumSpeed + (speedTape.MaximumSpeed - speedTape.MinimumSpeed) / 3 * 2;
                        if (!speedTape.Highlighted && airspeed < triggerSpeed)
                            speedTape.Highlighted = true;
                        if (speedTape.Highlighted && airspeed > speedTape.MaximumSpeed)
                            speedTape.Highlighted = false;
                    }
                    else
                        speedTape.Highlighted = false;
                }

                var lsZentenor = zentenorLabels[Zentenor429.DataLabelsEnum.RadioAltitude][isCaptainSide ? 0 : 1];
                // With ccs 0 and the radio altitude flag FW, the panel is taken out of the control
                // tree. Otherwise it is re-added and raised above its siblings.
                if (lsZentenor.Flag == Zentenor429.DataFlags.FW && DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.ccs) == 0)
                    Controls.Remove(speedBugIndicator);
                else
                {
                    Controls.Add(speedBugIndicator);
                    speedBugIndicator.BringToFront();
                }
                speedBugIndicator.BringToFront();
                speedBugIndicator.AltitudeStatus = lsZentenor.Flag;
                speedBugIndicator.RadioAltitude = (int)radioAltitudeValue.value;

                attitudeIndicator.ShowLocalizer = ap;
                attitudeIndicator.ShowTrackBug = fd1;
                attitudeIndicator.FlareAltitude = (int)alt[isCaptainSide ? 2 : 3];
                attitudeIndicator.RadioAltitude = zentenorLabels[Zentenor429.DataLabelsEnum.RadioAltitude][isCaptainSide ? 0 : 1].Value;
                // A pitch limit applies only when flaps are not up or the clamped airspeed is
                // under 200. The limit is min(30, 12 - aoa + pitch), so aoa 5 and pitch 8 give 15.
                // Otherwise it is null.
                var pitchLimit = (Nullable<double>)null;
                if ((flapsup != null && !flapsup[0]) || airspeed < 200)
                    pitchLimit = Math.Min(30, stallAlpha - aoa + attitudeIndicator.Pitch);
                attitudeIndicator.SelectedPitch = pitchLimit;
                var features = ((BeldaLor.RemoteData)remoteData).getBoolArray("features");
                extendedFeatureEnabled = features[3];
                attitudeIndicator.GlideSlopeDeviation = glideSlopeValue.value;
                attitudeIndicator.GlideSlopeFlag = glideSlopeValue.ARINCflag;
                // The mode index shows only in the blink phase and is 0 otherwise.
                if (nav[9] != 0 && BeldaLor.util.blink(1))
                    attitudeIndicator.ModeIndex = (int)nav[9];
                else
                    attitudeIndicator.ModeIndex = 0;
                // Without TCAS data, the previous RA settings remain.
                if (tcasData != null)
                {
                    attitudeIndicator.TcasRaState = tcasData.ra;
                    attitudeIndicator.ShowTcasRa = tcasData.test;
                }

                // True at or below 1500 radio altitude until 2 s after the timer starts.
                // Descending through 1500 at t=0 gives true until t=2, then false until the
                // altitude goes back above 1500 and resets the timer.
                bool isFinalMode = radioAltitudeValue.value <= 1500 &&
                    (finalModeStart == DateTime.MinValue || DateTime.Now.Subtract(finalModeStart).TotalSeconds < 2);
                // localizerBar.Deviation here is the value assigned at the end of the previous
                // pull, because this block sets it further down.
                bool groundDeviations = (radioAltitudeValue.value < 1500 && altHold && Math.Abs(localizerBar.Deviation) > 1) ||
                    isFinalMode ||
                    (navModes[1] == ObdeTro.NavModeEnum.LNAV && (navModes[3] == ObdeTro.NavModeEnum.VORLOC || navModes[3] == ObdeTro.NavModeEnum.BACKCOURSE) && radioAltitudeValue.value <= 1000);
                // Uses glideslopeBar.Position, which was already set earlier in this pull.
                bool deviationsOnly = ((radioAltitudeValue.value < 1500 && altHold && Math.Abs(glideslopeBar.Position) > 1) || isFinalMode);
                // Wide scale needs a deviation magnitude under 1 and lateral mode VORLOC,
                // BACKCOURSE or FLARE.
                bool deviationsFlag = Math.Abs(localizerBar.Deviation) < 1 && (navModes[1] == ObdeTro.NavModeEnum.VORLOC || navModes[1] == ObdeTro.NavModeEnum.BACKCOURSE || navModes[1] == ObdeTro.NavModeEnum.FLARE);
                // The timer starts after isFinalMode is computed, so the first qualifying pull is
                // true with the timer still unset.
                if (finalModeStart == DateTime.MinValue && isFinalMode)
                    finalModeStart = DateTime.Now;
                if (finalModeStart != DateTime.MinValue && radioAltitudeValue.value > 1500)
                    finalModeStart = DateTime.MinValue;

                localizerBar.IsAlert = groundDeviations;
                localizerBar.HideArc = groundDeviations && BeldaLor.util.blink(2);
                localizerBar.IsWideScale = deviationsFlag;
                localizerBar.ShowLocLabel = radioFailure != null && radioFailure[0];
                // The same lateral value goes to the attitude indicator unchanged, while the bar
                // gets NaN when the source is NaN.
                double fpa = approachDeviations[0].value;
                attitudeIndicator.LocalizerDeviation = fpa;
                localizerBar.Deviation = approachDeviations[0].isNan ? double.NaN : fpa;
                if (lat != null)
                {
                    localizerBar.FullScale = lat[0];
                    localizerBar.Magnitude = lat[1];
                    // NaN in lat[2] blanks the offset. Otherwise the interpolated element is used.
                    localizerBar.Offset = double.IsNaN(lat[2]) ? double.NaN : ianValues[0].value;
                }
                glideslopeBar.IsActive = deviationsOnly;
                glideslopeBar.IsHidden = deviationsOnly && BeldaLor.util.blink(2);
                glideslopeBar.IsGsMode = radioFailure != null && radioFailure[1];
                // Offset into "min": s7 is the active flag, s7+1 the highlight flag and s7+2 the
                // flash request.
                var s7 = isCaptainSide ? 0 : 3;
                if (vert != null)
                {
                    glideslopeBar.StartValue = vert[0];
                    glideslopeBar.EndValue = vert[1];
                    glideslopeBar.StepSize = double.IsNaN(vert[2]) ? double.NaN : ianValues[1].value;
                }
                // Minimums are active when mins[s7] is set, but flash when mins[s7+2] is also set.
                // For the captain with {true,false,true}, they show only in blink(2) phases.
                bool minimumsActive = mins[s7] && (!mins[2 + s7] || BeldaLor.util.blink(2));
                speedBugIndicator.IsRadioActive = minimumsActive;
                speedBugIndicator.showDial = !mins[2 + s7] || BeldaLor.util.blink(2);
                altimeter.ShowMinimums = minimumsActive;
                // Visibility changes are queued on the UI thread. efisData is read when the lambda
                // runs, while minimumsActive is captured now. For radio minimums, baro is hidden
                // and the radio display is shown only when ccs is 0; for baro minimums, radio is
                // hidden.
                localizerBar.BeginInvoke(new MethodInvoker(() => { vRefIndicator.Visible = !speedTape.ReferenceVisible; if (efisData.minimumsIsRadio) { baroMinimums.Visible = false; if (DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.ccs) == 0) radioMinimums.Visible = minimumsActive; speedBugIndicator.showScale = minimumsActive; } else { baroMinimums.Visible = minimumsActive; radioMinimums.Visible = false; } }));
                // Scale types 1 and 2 map through, and any other value becomes 0.
                localizerBar.Mode = (DeviationIndicator.IndicatorMode)(scaleType[0] == 2 ? 2 : scaleType[0] == 1 ? 1 : 0);
                glideslopeBar.Kind = (ActuatorSymbol.SymbolKind)(scaleType[1] == 2 ? 2 : scaleType[1] == 1 ? 1 : 0);
                // A chained assignment sets all four highlight/warning members to mins[s7+1].
                altimeter.MinimumsActive = baroMinimums.Highlighted = radioMinimums.Highlighted = speedBugIndicator.IsWarning = mins[1 + s7];
                messageBox.CautionText = customMessages == null ? "" : customMessages[0];
                messageBox.PullUpActive = warnings[3];
                // Windshear is active from warnings[4] when present, or when either
                // CloudLayerRenderer layer 9 or 10 is enabled.
                messageBox.WindshearActive = (warnings.Length > 4 && warnings[4]) || (CloudLayerRenderer.LayerEnabled != null && (CloudLayerRenderer.LayerEnabled[9] || CloudLayerRenderer.LayerEnabled[10]));
                statusBanner.Caption = "test";
            }
            // At most one full repaint, including children, is queued per EFIS update. The flag is
            // cleared before queuing.
            if (efisUpdated)
            {
                efisUpdated = false;
                BeginInvoke(new MethodInvoker(InvalidateAll));
            }
            // Runs on every pull, even without a full remote update.
            navModeBar.ExpireFlags();
            autopilotStatus.ExpireFlags();
        }

        /// <summary>
        /// This panel reports itself as Displayed.
        /// </summary>
        internal override DisplayContainer.PanelFlags GetPanelKind()
        {
            return DisplayContainer.PanelFlags.Displayed;
        }

        /// <summary>
        /// Passing true invalidates child controls as well as this panel.
        /// </summary>
        void InvalidateAll()
        {
            Invalidate(true);
        }
    }
}
