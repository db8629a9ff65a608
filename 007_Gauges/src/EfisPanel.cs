/*
 * Builds one side of an EFIS navigation display: a double-buffered panel whose only child is a
 * NavigationDisplay sized to fill it. ApplyRemoteData stores the latest RemoteData, picks the
 * captain's or first officer's EFIS record, and feeds the data to every interpolator in
 * Interpolators. PullInterpolatedValues then reads those interpolators, together with raw arrays
 * from the stored data, and pushes the results into NavDisplay properties. The two methods share
 * remoteData, Efis and ZentenorByLabel, so each pull shows whatever the most recent apply stored.
 * IsCaptain picks index 0 or 1, or 0/1 against 2/3, throughout the file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BeldaLor;
using ObdeTro;

namespace Gauges
{
    internal class EfisPanel : CockpitPanelBase
    {
        /// <summary>
        /// Reads IR_HEADING word 0 on the captain side and word 1 otherwise, so it is built in the
        /// constructor once the side is known; its value goes to NavDisplay.BarometerHpa.
        /// </summary>
        private Interpolator headingLabelInterpolator;

        /// <summary>
        /// Reads "pos" entries 0 and 1 on the captain side, 2 and 3 otherwise; both values pass
        /// through WrapHeading before reaching NavDisplay.Latitude and Longitude.
        /// </summary>
        private Interpolator[] positionInterpolators;

        /// <summary>
        /// The constructor fills every label with four NaN/NCD placeholders, so side-indexed
        /// lookups succeed before any data arrives. Inside the nav block, PullInterpolatedValues
        /// replaces each array with the one returned by getZENTENOR429Array.
        /// </summary>
        public Dictionary<Zentenor429.DataLabelsEnum, Zentenor429.DataStruct[]> ZentenorByLabel;

        /// <summary>
        /// Stays null until the first ApplyRemoteData; PullInterpolatedValues checks for null
        /// before reading it.
        /// </summary>
        internal ObdeTro.RemoteData remoteData;

        internal NavigationDisplay NavDisplay;

        public bool IsCaptain;

        public bool IsStandbyMode;

        /// <summary>
        /// Recomputed from "groundState" on each pull and false while no data has been stored.
        /// </summary>
        internal bool OnGround;

        internal EfisPanel(bool isCaptain, bool isSecondary) : this(isCaptain, isSecondary, false) {}

        /// <summary>
        /// Starts as a fresh instance, so Efis is non-null even before ApplyRemoteData supplies a
        /// record.
        /// </summary>
        internal ObdeTro.EFIS Efis = new ObdeTro.EFIS();

        /// <summary>
        /// Covers indexes 0 and 1 of "heading1" and "heading2"; the pull reads array position 1 on
        /// the captain side and 3 otherwise, which is index 1 of each key.
        /// </summary>
        private Interpolator[] headingDataInterpolators = new Interpolator[] {new Interpolator("heading1", 0, 90.0, true), new Interpolator("heading1", 1, 90.0, true), new Interpolator("heading2", 0, 90.0, true), new Interpolator("heading2", 1, 90.0, true)};

        /// <summary>
        /// Array positions 0 to 4 map to words 0, 1, 2, 3 and 5. Position 1 feeds Elevation, 2
        /// feeds ZentenorWords and 3 feeds AdfValues; nav2Interpolators mirrors this layout for
        /// GENERIC_NAVDATA2.
        /// </summary>
        private Interpolator[] nav1Interpolators = new Interpolator[] {new Interpolator(Zentenor429.DataLabelsEnum.GENERIC_NAVDATA1, 0, 100.0, true), new Interpolator(Zentenor429.DataLabelsEnum.GENERIC_NAVDATA1, 1, 100.0, false), new Interpolator(Zentenor429.DataLabelsEnum.GENERIC_NAVDATA1, 2, 100.0, true), new Interpolator(Zentenor429.DataLabelsEnum.GENERIC_NAVDATA1, 3, 100.0, true), new Interpolator(Zentenor429.DataLabelsEnum.GENERIC_NAVDATA1, 5, 100.0, false)};

        private Interpolator[] nav2Interpolators = new Interpolator[] {new Interpolator(Zentenor429.DataLabelsEnum.GENERIC_NAVDATA2, 0, 100.0, true), new Interpolator(Zentenor429.DataLabelsEnum.GENERIC_NAVDATA2, 1, 100.0, false), new Interpolator(Zentenor429.DataLabelsEnum.GENERIC_NAVDATA2, 2, 100.0, true), new Interpolator(Zentenor429.DataLabelsEnum.GENERIC_NAVDATA2, 3, 100.0, true), new Interpolator(Zentenor429.DataLabelsEnum.GENERIC_NAVDATA2, 5, 100.0, false)};

        private Interpolator[] app1Interpolators = new Interpolator[] {new Interpolator("app1data", 0, 100.0, false), new Interpolator("app1data", 1, 100.0, false)};

        private Interpolator[] app2Interpolators = new Interpolator[] {new Interpolator("app2data", 0, 100.0, false), new Interpolator("app2data", 1, 100.0, false)};

        private Interpolator[] speedInterpolators = new Interpolator[] {new Interpolator("speed", 1, 1000.0, false), new Interpolator("speed", 2, 1000.0, false)};

        private Interpolator[] windInterpolators = new Interpolator[] {new Interpolator("wind", 0, 1000.0, true), new Interpolator("wind", 1, 1000.0, false)};

        private Interpolator[] swathInterpolators = new Interpolator[] {new Interpolator("swath", 0, 5.0, false), new Interpolator("swath", 1, 5.0, false)};

        /// <summary>
        /// Has no data key and is left out of Interpolators; ApplyRemoteData feeds entry 0 with the
        /// EFIS minimumsBaro and entry 1 with minimumRadio.
        /// </summary>
        private Interpolator[] minimumsInterpolators = new Interpolator[] {new Interpolator(1000.0, false), new Interpolator(1000.0, false)};

        private Interpolator mcpSpeedInterpolator = new Interpolator("mcp", 2, 300.0, true);

        private Interpolator bankInterpolator = new Interpolator("bank", 0, 30.0, true);

        /// <summary>
        /// The constructor raises its jumpThreshold to 100; in MAP mode its value is the vertical
        /// speed tested against 750.
        /// </summary>
        internal Interpolator Label4Interpolator = new Interpolator(Zentenor429.DataLabelsEnum.FMC_VTK, 0, 100.0, false);

        internal Interpolator AltInterpolator = new Interpolator("alt", 0, 10000.0, false);

        private Interpolator verticalTrackInterpolator = new Interpolator("vtk", 0, 100.0, false);

        private Interpolator mcpAltitudeInterpolator = new Interpolator("mcp", 1, 5000.0, false);

        private Interpolator flightPathInterpolator = new Interpolator("fpv", 2, 2.0, false);

        /// <summary>
        /// ApplyRemoteData feeds everything in this list from RemoteData. It holds every
        /// interpolator field except the minimums pair.
        /// </summary>
        internal List<Interpolator> Interpolators = new List<Interpolator>();

        /// <summary>
        /// Order matters: ZentenorByLabel and positionInterpolators are built first, then
        /// NavDisplay (which receives this panel), then headingLabelInterpolator. After that, all
        /// interpolators are registered and LayoutPanel runs last, once NavDisplay exists.
        /// </summary>
        internal EfisPanel(bool isCaptain, bool isSecondary, bool isStandbyMode)
        {
            this.IsCaptain = isCaptain;
            this.IsStandbyMode = isStandbyMode;
            ZentenorByLabel = new Dictionary<Zentenor429.DataLabelsEnum, Zentenor429.DataStruct[]> ();
            foreach (Zentenor429.DataLabelsEnum label in Enum.GetValues(typeof(Zentenor429.DataLabelsEnum)))

            {
                ZentenorByLabel.Add(label, new Zentenor429.DataStruct[] {new Zentenor429.DataStruct(Double.NaN, Zentenor429.DataFlags.NCD, null, null), new Zentenor429.DataStruct(Double.NaN, Zentenor429.DataFlags.NCD, null, null), new Zentenor429.DataStruct(Double.NaN, Zentenor429.DataFlags.NCD, null, null), new Zentenor429.DataStruct(Double.NaN, Zentenor429.DataFlags.NCD, null, null)});
            }
            // Index pairs by side: captain 0/1, other side 2/3.
            positionInterpolators = new Interpolator[] {new Interpolator("pos", isCaptain ? 0 : 2, 100.0, true), new Interpolator("pos", isCaptain ? 1 : 3, 100.0, true)};
            // Both position interpolators get jumpThreshold 1.0, against the 100.0 set on
            // Label4Interpolator just below.
            positionInterpolators[0].jumpThreshold = positionInterpolators[1].jumpThreshold = 1.0;
            Label4Interpolator.jumpThreshold = 100.0;
            NavDisplay = new NavigationDisplay(this, isSecondary, isCaptain, isStandbyMode);
            headingLabelInterpolator = new Interpolator(Zentenor429.DataLabelsEnum.IR_HEADING, isCaptain ? 0 : 1, 90.0, true);
            this.Controls.Add(NavDisplay);
            Interpolators.AddRange(headingDataInterpolators);
            Interpolators.AddRange(nav1Interpolators);
            Interpolators.AddRange(nav2Interpolators);
            Interpolators.AddRange(app1Interpolators);
            Interpolators.AddRange(app2Interpolators);
            Interpolators.AddRange(speedInterpolators);
            Interpolators.AddRange(windInterpolators);
            Interpolators.AddRange(positionInterpolators);
            Interpolators.AddRange(swathInterpolators);
            Interpolators.Add(mcpSpeedInterpolator);
            Interpolators.Add(bankInterpolator);
            Interpolators.Add(Label4Interpolator);
            Interpolators.Add(AltInterpolator);
            Interpolators.Add(verticalTrackInterpolator);
            Interpolators.Add(mcpAltitudeInterpolator);
            Interpolators.Add(flightPathInterpolator);
            Interpolators.Add(headingLabelInterpolator);
            // Double buffering lets WinForms paint off-screen first, which stops the child display
            // from flickering.
            DoubleBuffered = true;
            LayoutPanel();
        }

        /// <summary>
        /// Stores the data for the next pull and passes a non-null route to NavDisplay with a
        /// redraw flag. It swaps in this side's EFIS record, feeds every registered interpolator,
        /// and always forwards tcasData, even when null.
        /// </summary>
        internal override void ApplyRemoteData(ObdeTro.RemoteData data, ObdeTro.EFIS[] efis, RouteData route, TCASData tcasData)
        {
            remoteData = data;
            if (route != null)
            {
                NavDisplay.Route = route;
                NavDisplay.needsRedraw = true;
            }

            // Captures the old record's update counter before Efis is replaced, so a changed
            // counter on the new record forces a redraw; it stays 0 if Efis is null.
            int previousUpdate = 0;
            if (this.Efis != null)
            {
                previousUpdate = this.Efis.@update;
            }

            // Any array that is not exactly two records is ignored: Efis keeps its previous object
            // and the minimums interpolators are not fed.
            if (efis != null && efis.Length == 2)
            {
                // Panel and NavDisplay share one EFIS object, taken from index 0 for the captain
                // and index 1 otherwise.
                this.Efis = NavDisplay.Efis = efis[IsCaptain ? 0 : 1];
                if (this.Efis.@update != previousUpdate)
                {
                    NavDisplay.needsRedraw = true;
                }

                minimumsInterpolators[0].feed(this.Efis.minimumsBaro);
                minimumsInterpolators[1].feed(this.Efis.minimumRadio);
                // && binds tighter than ||. Weather is enabled when either EFIS has mapOptions[0]
                // set and LayerEnabled[1] is false, or whenever DisplayMode equals 4.
                CloudLayerRenderer.Instance.isEnabled = efis.Any(d => d.mapOptions[0]) && !CloudLayerRenderer.LayerEnabled[1] || CloudLayerRenderer.DisplayMode == 4;
            }

            // Runs after the EFIS swap, passing the whole RemoteData to each interpolator.
            foreach (Interpolator interpolator in Interpolators)
            {
                interpolator.feed(data);
            }

            NavDisplay.ApplyTcasData(tcasData);
        }

        /// <summary>
        /// Shifts values above 180 down by one turn: 190 becomes -170, 360 becomes 0, and 180 or
        /// any smaller value is returned unchanged.
        /// </summary>
        public double WrapHeading(double heading)
        {
            if (heading <= 180.0)
            {
                return heading;
            }

            return -360.0 + heading;
        }

        /// <summary>
        /// Copies interpolated values into NavDisplay on each call. The full nav, label, weather
        /// and range-arc update happens only when remoteData exists and contains a "nav1status"
        /// entry.
        /// </summary>
        internal override void PullInterpolatedValues()
        {
            OnGround = remoteData != null && remoteData.getBool("groundState");
            if (IsCaptain)
            {
                NavDisplay.BarometerInHg = headingDataInterpolators[1].value;
            }
            else
            {
                NavDisplay.BarometerInHg = headingDataInterpolators[3].value;
            }

            NavDisplay.TrueAirspeed = speedInterpolators[0].value;
            NavDisplay.GroundSpeed = speedInterpolators[1].value;
            // Heading is NaN whenever wind entry 0 reports no data, rather than a stale
            // interpolated value.
            NavDisplay.Heading = windInterpolators[0].isAvailable ? windInterpolators[0].value : Double.NaN;
            NavDisplay.Range = windInterpolators[1].value;
            NavDisplay.ManualOverrideValue = mcpSpeedInterpolator.value;
            NavDisplay.BankAngle = bankInterpolator.value;
            NavDisplay.Latitude = WrapHeading(positionInterpolators[0].value);
            NavDisplay.Longitude = WrapHeading(positionInterpolators[1].value);
            NavDisplay.SelectedAltitude = mcpAltitudeInterpolator.value;
            NavDisplay.LeftBearing = swathInterpolators[0].value;
            NavDisplay.RightBearing = swathInterpolators[1].value;
            NavDisplay.DecisionHeight = flightPathInterpolator.value;
            // minimumsIsRadio picks which minimums interpolator, radio (1) or baro (0), supplies
            // the shown value, and also sets HideAltitudeLine.
            NavDisplay.HideAltitudeLine = Efis.minimumsIsRadio;
            NavDisplay.FuelFlow = minimumsInterpolators[Efis.minimumsIsRadio ? 1 : 0].value;
            NavDisplay.IsReady = OnGround;
            // Both setup items count as on only when their value is exactly 1.
            bool showTrafficSetting = DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.TrafficDisplay) == 1;
            bool tcasSetting = DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.TcasDisplay) == 1;
            // tcasTest is still false when HideTickMarks is computed. It is reassigned from
            // remoteData.tcasData only later, inside the nav block, where it drives ShowTraffic.
            bool tcasTest = false;
            // With no EFIS record, only HideTickMarks is set and the rest of the update is
            // skipped.
            if (Efis == null)
            {
                NavDisplay.HideTickMarks = showTrafficSetting;
                return;
            }

            // When no data has arrived yet, the traffic setting alone decides the result, because
            // remoteData == null is already true.
            NavDisplay.HideTickMarks = showTrafficSetting && (remoteData == null || (Efis.traffic) | tcasTest || Efis.mapOptions[0] || Efis.mapOptions[6]);
            NavDisplay.TcasVisible = tcasSetting;
            // If the "nav1status" key is missing, ZentenorByLabel and every NavDisplay field set
            // below keep their previous values.
            if (remoteData != null && remoteData.boolData.ContainsKey("nav1status"))
            {
                Interpolator[] navInterpolators = IsCaptain ? nav1Interpolators : nav2Interpolators;
                Interpolator[] appInterpolators = IsCaptain ? app1Interpolators : app2Interpolators;
                double[] navSources;
                bool[] nav1Status, nav2Status, navStatus, mapSource;
                double[] headings, mcp;
                string[] navIds, appSourceTypes, approachStrings;
                double[] appData;
                double altitude;
                double[] rnpAnp, weatherRadar;
                bool[] wxrStatus;
                double[] ianVertical;
                int irsFlags;
                NavModeEnum[] navModes;
                bool dualNav;
                bool[] radioFailure;
                Zentenor429.DataStruct[] navWords;
                bool[] rnp;
                // Refreshes every label from the current data, replacing the placeholder arrays.
                foreach (Zentenor429.DataLabelsEnum label in Enum.GetValues(typeof(Zentenor429.DataLabelsEnum)))

                {
                    ZentenorByLabel[label] = remoteData.getZENTENOR429Array(label);
                }

                NavDisplay.HeadingStatus = ZentenorByLabel[Zentenor429.DataLabelsEnum.IR_HEADING][IsCaptain ? 0 : 1].Flag;
                NavDisplay.BarometerHpa = headingLabelInterpolator.value;
                navSources = remoteData.getDoubleArray("navSources");
                nav1Status = remoteData.getBoolArray("nav1status");
                nav2Status = remoteData.getBoolArray("nav2status");
                navStatus = remoteData.getBoolArray(IsCaptain ? "nav1status" : "nav2status");
                mapSource = remoteData.getBoolArray("mapSource");
                headings = remoteData.getDoubleArray("heading");
                mcp = remoteData.getDoubleArray("mcp");
                navIds = remoteData.getStringArray("navid");
                appSourceTypes = remoteData.getStringArray("appSourceTypes");
                approachStrings = remoteData.getStringArray("approachStrings");
                appData = remoteData.getDoubleArray(IsCaptain ? "app1data" : "app2data");
                altitude = remoteData.getDoubleOrZero("alt");
                double[] irsState = remoteData.getDoubleArray("irsState");
                rnpAnp = remoteData.getDoubleArray("rnp/anp");
                weatherRadar = remoteData.getDoubleArray("wr");
                wxrStatus = remoteData.getBoolArray("wxrStatus");
                ianVertical = remoteData.getDoubleArray("ianVertical");
                // irsState holds one bit mask per side, read as 0 for the captain and 1 otherwise.
                irsFlags = (int) irsState[IsCaptain ? 0 : 1];
                navModes = remoteData.getNavModes();
                dualNav = DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.DualNavDisplay) == 1;
                radioFailure = remoteData.getBoolArray("radioFailure");
                tcasTest = remoteData.tcasData != null && remoteData.tcasData.test;
                // Blinking depends only on navModes[1] being GLIDESLOPE, FLARE or GLIDEPATH.
                NavDisplay.IsBlinkEnabled = navModes[1] == NavModeEnum.GLIDESLOPE || navModes[1] == NavModeEnum.FLARE || navModes[1] == NavModeEnum.GLIDEPATH;
                // Passes the status flags at [0] and [2] of both nav status arrays, words 6 and 7
                // of each GENERIC_NAVDATA label, and word 2 of each label rounded to an int.
                NavDisplay.SetDisplayState(nav1Status[0], nav2Status[0], ZentenorByLabel[Zentenor429.DataLabelsEnum.GENERIC_NAVDATA1][6].Value, ZentenorByLabel[Zentenor429.DataLabelsEnum.GENERIC_NAVDATA1][7].Value, ZentenorByLabel[Zentenor429.DataLabelsEnum.GENERIC_NAVDATA2][6].Value, ZentenorByLabel[Zentenor429.DataLabelsEnum.GENERIC_NAVDATA2][7].Value, (int) Math.Round(ZentenorByLabel[Zentenor429.DataLabelsEnum.GENERIC_NAVDATA1][2].Value), (int) Math.Round(ZentenorByLabel[Zentenor429.DataLabelsEnum.GENERIC_NAVDATA2][2].Value), nav1Status[2], nav2Status[2], dualNav);
                NavDisplay.Altitude = altitude;
                // Bit 1 is captain side, 2 is first officer side, 4 is heading valid; for example,
                // irsFlags 5 sets the captain and heading flags and clears the other.
                NavDisplay.IsCaptainSide = (irsFlags & 1) != 0;
                NavDisplay.IsFirstOfficerSide = (irsFlags & 2) != 0;
                NavDisplay.IsHeadingValid = (irsFlags & 4) != 0;
                NavDisplay.MapOffset = remoteData.getDoubleOrZero("radar bearing");
                // mcp[3] is used only while navModes[2] is VERTICAL_SPEED; otherwise the value is
                // NaN.
                NavDisplay.CrossTrackError = navModes[2] == NavModeEnum.VERTICAL_SPEED ? mcp[3] : Double.NaN;
                // Side-specific GENERIC_NAVDATA words; word 0 feeds the CRS label further down.
                navWords = IsCaptain ? ZentenorByLabel[Zentenor429.DataLabelsEnum.GENERIC_NAVDATA1] : ZentenorByLabel[Zentenor429.DataLabelsEnum.GENERIC_NAVDATA2];
                NavDisplay.WaypointLatitudes = new double[] {ZentenorByLabel[Zentenor429.DataLabelsEnum.GENERIC_NAVDATA1][0].Value, ZentenorByLabel[Zentenor429.DataLabelsEnum.GENERIC_NAVDATA2][0].Value};
                // Copies this side's entry from the pair built on the line above.
                NavDisplay.NeedleAngle = NavDisplay.WaypointLatitudes[IsCaptain ? 0 : 1];
                NavDisplay.WaypointLongitudes = remoteData.getDoubleArray("windshear");
                NavDisplay.IsArmed = remoteData.getBool("terrainInhibit");
                NavDisplay.PointerAngles = remoteData.getDoubleArray("gps");
                NavDisplay.SymbolPositions = remoteData.getDoubleArray("irs");
                NavDisplay.ShowTraffic = tcasTest;
                // Weather radar entries 0 to 2 become DisplayMode, CloudCoverage and ViewOffset,
                // each truncated to int; a missing array leaves them unchanged.
                if (weatherRadar != null)
                {
                    CloudLayerRenderer.DisplayMode = (int) weatherRadar[0];
                    CloudLayerRenderer.CloudCoverage = (int) weatherRadar[1];
                    CloudLayerRenderer.Instance.ViewOffset = (int) weatherRadar[2];
                }

                if (wxrStatus != null)
                {
                    CloudLayerRenderer.LayerEnabled = wxrStatus;
                }

                // Missing RNP/ANP data resets both values to 0.0, while a missing ianVertical
                // array keeps the previous AnpLimit and CourseSetting.
                if (rnpAnp != null)
                {
                    NavDisplay.BaroCorrection = rnpAnp[0];
                    NavDisplay.AltitudeSetting = rnpAnp[1];
                }
                else
                {
                    NavDisplay.BaroCorrection = NavDisplay.AltitudeSetting = 0.0;
                }

                if (ianVertical != null)
                {
                    NavDisplay.AnpLimit = ianVertical[0];
                    NavDisplay.CourseSetting = ianVertical[1];
                }

                if (mapSource != null)
                {
                    NavDisplay.IsLeftFmc = mapSource[IsCaptain ? 0 : 1];
                }

                // A missing "vtk" value shows NaN instead of the last interpolated deviation.
                if (!remoteData.getDouble("vtk").HasValue)
                {
                    NavDisplay.GlideSlopeDeviation = Double.NaN;
                }
                else
                {
                    NavDisplay.GlideSlopeDeviation = verticalTrackInterpolator.value;
                }

                // True in VOR mode when navStatus[2] is set, or in APP mode when it is clear.
                NavDisplay.EfisDisagree = Efis.mode == EFIS.EfisModeEnum.VOR && navStatus[2] || Efis.mode == EFIS.EfisModeEnum.APP && !navStatus[2];
                rnp = remoteData.getBoolArray("rnp");
                if (rnp != null)
                {
                    NavDisplay.RnpUnavailable = rnp[0];
                }

                // PLN mode takes plan entries 0/1 for the captain and 2/3 otherwise, falling back
                // to the wrapped position values when "plan" is absent.
                if (Efis.mode == EFIS.EfisModeEnum.PLN)
                {
                    double[] plan = remoteData.getDoubleArray("plan");
                    NavDisplay.Track = plan == null ? NavDisplay.Latitude : plan[IsCaptain ? 0 : 2];
                    NavDisplay.Distance = plan == null ? NavDisplay.Longitude : plan[IsCaptain ? 1 : 3];
                }

                NavDisplay.Labels = navIds;
                if (headings != null)
                {
                    NavDisplay.Deviation = headings[2];
                }

                NavDisplay.IsToWaypoint = navStatus[4];
                NavDisplay.GsArmed = navStatus[5];
                // With a VOR selector, the nav ident appears only when status [0] is set and [2]
                // is clear; otherwise dashes appear. Other selectors use navIds entries 2 and 3.
                if (Efis.efisSelectors[0] == EFIS.EfisSelectorEnum.VOR)
                {
                    NavDisplay.fontName = nav1Status[0] && !nav1Status[2] ? navIds[0] : "-----";
                }
                else
                {
                    NavDisplay.fontName = navIds[2];
                }

                if (Efis.efisSelectors[1] == EFIS.EfisSelectorEnum.VOR)
                {
                    NavDisplay.altText = nav2Status[0] && !nav2Status[2] ? navIds[1] : "-----";
                }
                else
                {
                    NavDisplay.altText = navIds[3];
                }

                // A navSources[0] of 0 defaults to 1 for the captain and 2 otherwise; any other
                // value is truncated to int, so 2.0 gives 2 and a title of "VOR 2".
                NavDisplay.ZentenorWordIndex = navSources[0] == 0.0 ? IsCaptain ? 1 : 2 : (int) navSources[0];
                // isNan on the approach interpolators turns their outputs into NaN instead of the
                // held values.
                NavDisplay.LocDeviation = appInterpolators[0].isNan ? Double.NaN : appInterpolators[0].value;
                NavDisplay.Bearing = appInterpolators[1].isNan ? Double.NaN : appInterpolators[1].value;
                // Elevation is shown only when status [0] is set together with status [4] or [5].
                NavDisplay.Elevation = navStatus[0] && (navStatus[4] || navStatus[5]) ? navInterpolators[1].value : Double.NaN;
                NavDisplay.RoseModeTitle = "VOR " + NavDisplay.ZentenorWordIndex;
                NavDisplay.ArcModeTitle = appSourceTypes == null ? null : appSourceTypes[IsCaptain ? 0 : 1];
                // Truncates then pads to three digits: a word value of 45.7 gives "CRS 045".
                NavDisplay.MiddleLabel = $"CRS {(int) navWords[0].Value:000}";
                // Disagreement takes priority over APP mode, and both override the VOR label path.
                if (NavDisplay.EfisDisagree)
                {
                    NavDisplay.TopLabel = "---";
                    NavDisplay.DmeText = "DME ---";
                }
                else if (Efis.mode == EFIS.EfisModeEnum.APP)
                {
                    string dmePrefix = approachStrings[IsCaptain ? 1 : 3];
                    // A NaN distance in appData[2] shows "DME ---"; otherwise the side's approach
                    // prefix is followed by the formatted distance.
                    if (Double.IsNaN(appData[2]))
                    {
                        NavDisplay.DmeText = "DME ---";
                    }
                    else
                    {
                        NavDisplay.DmeText = dmePrefix + $" {util.formatDistance(appData[2])}";
                    }

                    NavDisplay.TopLabel = approachStrings[IsCaptain ? 0 : 2] ?? "---";
                }
                else
                {
                    // ZentenorWords here still holds the pair built on the previous call; it is
                    // rebuilt a few lines below.
                    NavDisplay.TopLabel = NavDisplay.ZentenorWords[NavDisplay.ZentenorWordIndex - 1].Flag != Zentenor429.DataFlags.NCD ? navIds[NavDisplay.ZentenorWordIndex - 1] : "";
                }

                // Rebuilt after the label logic above, so the next call's VOR label reads these
                // flags.
                NavDisplay.DmeValues = new Zentenor429.DataStruct[] {ZentenorByLabel[Zentenor429.DataLabelsEnum.GENERIC_NAVDATA1][4], ZentenorByLabel[Zentenor429.DataLabelsEnum.GENERIC_NAVDATA2][4]};
                NavDisplay.ZentenorWords = new Zentenor429.DataStruct[] {new Zentenor429.DataStruct(nav1Interpolators[2].value, nav1Interpolators[2].ARINCflag, null, null), new Zentenor429.DataStruct(nav2Interpolators[2].value, nav2Interpolators[2].ARINCflag, null, null)};
                NavDisplay.AdfValues = new Zentenor429.DataStruct[] {new Zentenor429.DataStruct(nav1Interpolators[3].value, nav1Interpolators[3].ARINCflag, null, null), new Zentenor429.DataStruct(nav2Interpolators[3].value, nav2Interpolators[3].ARINCflag, null, null)};
                NavDisplay.LampStates = new bool[] {nav1Status[2], nav2Status[2]};
                NavDisplay.DistanceNm = mcp[1];
                NavDisplay.IsLocActive = radioFailure != null && radioFailure[0];
                NavDisplay.GlideSlopeActive = radioFailure != null && radioFailure[1];
                // Only MAP mode updates RangeArc; other modes keep the last value.
                if (Efis.mode == EFIS.EfisModeEnum.MAP)
                {
                    double flightPathAngle = NavDisplay.DecisionHeight;
                    double verticalSpeed = Label4Interpolator.value;
                    double mcpAltitude = mcp[1];
                    // Needs |vertical speed| above 750 and |altitude gap| above 500; otherwise the
                    // arc is 0. Example: target 10000, indicated 5000 and angle 3 give 5000 /
                    // 6076.12 / tan(3°) ≈ 15.7. An angle of 0 divides by zero and yields an
                    // infinite arc.
                    if (Math.Abs(verticalSpeed) > 750.0)
                    {
                        double altitudeDelta = mcpAltitude - Efis.indicatedAlt(AltInterpolator.value, remoteData.getDoubleOrZero("qnh"), Efis.qnhMillibar);
                        if (Math.Abs(altitudeDelta) > 500.0)
                        {
                            double rangeArc = altitudeDelta / 6076.12 / Math.Tan(Math.PI * flightPathAngle / 180.0);
                            NavDisplay.RangeArc = rangeArc;
                        }
                        else
                        {
                            NavDisplay.RangeArc = 0.0;
                        }
                    }
                    else
                    {
                        NavDisplay.RangeArc = 0.0;
                    }
                }

                // Each flag is true only for an FT or NO flag on the matching ADF word, entry 0
                // for waypoints and entry 1 for traffic labels.
                NavDisplay.ShowWaypoints = NavDisplay.AdfValues[0].Flag == Zentenor429.DataFlags.FT || NavDisplay.AdfValues[0].Flag == Zentenor429.DataFlags.NO;
                NavDisplay.ShowTrafficLabels = NavDisplay.AdfValues[1].Flag == Zentenor429.DataFlags.FT || NavDisplay.AdfValues[1].Flag == Zentenor429.DataFlags.NO;
                NavDisplay.SelectorStates = Efis.efisSelectors;
            }
        }

        /// <summary>
        /// Relayouts after the base handler so NavDisplay tracks the new size.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutPanel();
        }

        /// <summary>
        /// Scales to a 100x100 grid and places NavDisplay at the origin covering the whole panel.
        /// The int casts truncate, so a float product just under the true size loses a pixel. It
        /// returns early while NavDisplay is still null.
        /// </summary>
        internal virtual void LayoutPanel()
        {
            if (NavDisplay == null)
            {
                return;
            }

            float scaleX = Width / 100.0f;
            float scaleY = Height / 100.0f;
            NavDisplay.Location = new System.Drawing.Point((int) (0.0f * scaleX), (int) (0.0f * scaleY));
            NavDisplay.Width = (int) (scaleX * 100.0f);
            NavDisplay.Height = (int) (scaleY * 100.0f);
        }

        /// <summary>
        /// Every instance reports Displayed, regardless of side or standby mode.
        /// </summary>
        internal override DisplayContainer.PanelFlags GetPanelKind()
        {
            return DisplayContainer.PanelFlags.Displayed;
        }
    }
}
