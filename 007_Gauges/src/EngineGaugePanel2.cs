/*
 * Drives a two-engine gauge panel built from N2 needle gauges, fuel and oil-quantity readouts, oil
 * pressure, oil temperature and vibration tape gauges, a central label strip and a trim pointer.
 * ApplyRemoteData keeps the latest RemoteData snapshot and feeds it to every interpolator.
 * PullInterpolatedValues then reads the smoothed values and the boolean flags from that snapshot
 * into the child controls. LayoutControls places each pair on either side of the horizontal center
 * and runs from the constructor, on resize and from RefreshLayout. Throughout, index 0 is placed
 * left of the center strip and index 1 right of it.
 */
using System;
using Gauges;
using ObdeTro;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;
using BeldaLor;

namespace Gauges {
    internal class EngineGaugePanel2 : CockpitPanelBase {
        
        public N1Gauge[] NeedleGauges;

        public ValueBadge[] FuelFlowReadouts;
        public ValueBadge[] OilQuantityReadouts;

        public TapeGauge[] OilPressureBars;
        public TapeGauge[] OilTemperatureBars;
        public TapeGauge[] VibrationBars;

        public LabelStrip EngineScale;
        public PointerScaleGauge TrimIndicator;

        /// <summary>
        /// Latest snapshot passed to ApplyRemoteData; it stays null until the first call, and
        /// PullInterpolatedValues then uses its built-in defaults for every flag.
        /// </summary>
        private ObdeTro.RemoteData remoteData;

        /// <summary>
        /// Flat list of every interpolator below, filled in the constructor so ApplyRemoteData can
        /// feed them all in one loop; a new interpolator that is not added to this list never
        /// receives data.
        /// </summary>
        private List<Interpolator> interpolators = new List<Interpolator>();
        /// <summary>
        /// Each pair reads the same key at element 0 and element 1, matching the left and right
        /// controls.
        /// </summary>
        private Interpolator[] n2Interpolators = {
            new Interpolator("n2", 0, 30, false),
            new Interpolator("n2", 1, 30, false)
        };
        private Interpolator[] fuelFlowInterpolators = {
            new Interpolator("ff", 0, 5, false),
            new Interpolator("ff", 1, 5, false)
        };
        /// <summary>
        /// Fuel-used values are fed on every update but are only displayed while the first "ffused"
        /// flag is true.
        /// </summary>
        private Interpolator[] fuelUsedInterpolators = {
            new Interpolator("ffu", 0, 5, false),
            new Interpolator("ffu", 1, 5, false)
        };
        private Interpolator[] oilPressureInterpolators = {
            new Interpolator("oilpres", 0, 5, false),
            new Interpolator("oilpres", 1, 5, false)
        };
        private Interpolator[] oilTemperatureInterpolators = {
            new Interpolator("oiltemp", 0, 5, false),
            new Interpolator("oiltemp", 1, 5, false)
        };
        private Interpolator[] oilQuantityInterpolators = {
            new Interpolator("oilqty", 0, 5, false),
            new Interpolator("oilqty", 1, 5, false)
        };
        private Interpolator[] vibrationInterpolators = {
            new Interpolator("vib", 0, 5, false),
            new Interpolator("vib", 1, 5, false)
        };
        /// <summary>
        /// The trim indicator is single, so only element 0 of the "trim" key is read.
        /// </summary>
        private Interpolator trimInterpolator = new Interpolator("trim", 0, 5, false);
        public EngineGaugePanel2() {
            DoubleBuffered = true;
            NeedleGauges = new N1Gauge[] {
                new N1Gauge(100, this),
                new N1Gauge(100, this)
            };
            FuelFlowReadouts = new ValueBadge[] {
                new ValueBadge(true, "0.00", 5.5, this, true),
                new ValueBadge(false, "0.00", 5.5, this, true),
            };
            OilQuantityReadouts = new ValueBadge[] {
                new ValueBadge(true, "0", 55, this, true),
                new ValueBadge(false, "0", 55, this, true),
            };
            OilPressureBars = new TapeGauge[] {
                new TapeGauge(true, 100, 0, false,true, null, 20,"0", this),
                new TapeGauge(false,100, 0, false, true, null, 20,"0", this),
            };
            OilTemperatureBars = new TapeGauge[] {
                new TapeGauge(true,150, 0, true, false, 140, null,"0",this),
                new TapeGauge(false,150,  0, true, false, 140, null, "0",this),
            };
            VibrationBars = new TapeGauge[] {
                new TapeGauge(true,5, 0, false, false, 4, null, "0.0",this),
                new TapeGauge(false,5,0,false, false, 4, null, "0.0",this),
            };

            EngineScale = new LabelStrip(8, 100, new string[]{
                "N2",
                "FF",
                "OIL PRESS",
                "OIL TEMP",
                "OIL QTY",
                "VIB",
            }, new float[]{
                23,
                31.5f,
                44.5f,
                61.5f,
                74.2f,
                86.5f,
            },this);
            TrimIndicator = new PointerScaleGauge(this);
            // The N2 gauges hide their ticks and flex markers but use the wide readout.
            NeedleGauges[0].ShowTicks =
            NeedleGauges[1].ShowTicks =
            NeedleGauges[0].ShowFlexMarker =
            NeedleGauges[1].ShowFlexMarker = false;
            NeedleGauges[0].UseWideReadout =
            NeedleGauges[1].UseWideReadout = true;
            // Layout runs before the children are added; NeedleGauges is already assigned here, so
            // the early return in LayoutControls is not taken.
            LayoutControls();
            Controls.AddRange(NeedleGauges);
            Controls.AddRange(FuelFlowReadouts);
            Controls.AddRange(OilPressureBars);
            Controls.AddRange(OilTemperatureBars);
            Controls.AddRange(VibrationBars);
            Controls.AddRange(OilQuantityReadouts);
            Controls.Add(EngineScale);
            Controls.Add(TrimIndicator);
           
            // Every interpolator must appear here as well as in its own array, since only this
            // list is fed in ApplyRemoteData.
            interpolators.AddRange(n2Interpolators);
            interpolators.AddRange(fuelFlowInterpolators);
            interpolators.AddRange(fuelUsedInterpolators);
            interpolators.AddRange(oilPressureInterpolators);
            interpolators.AddRange(oilTemperatureInterpolators);
            interpolators.AddRange(oilQuantityInterpolators);
            interpolators.AddRange(vibrationInterpolators);
            interpolators.Add(trimInterpolator);

        }
        internal override void RefreshLayout() {
            // When called off the UI thread, the layout is marshalled with Invoke, which blocks
            // until it finishes, so base.RefreshLayout always runs after the controls have moved.
            if (InvokeRequired) {
                Invoke(new MethodInvoker(LayoutControls));
            } else {
                LayoutControls();
            }
            base.RefreshLayout();
        }
        internal override void ApplyRemoteData(ObdeTro.RemoteData remoteData,
            EFIS[] efis,
            RouteData routeData,
            TCASData tcasData) {
            // The snapshot is stored for the flag lookups in PullInterpolatedValues, while each
            // interpolator takes its own keyed values from it now.
            this.remoteData = remoteData;
            foreach (var interpolator in interpolators) {
                interpolator.feed(remoteData);
            }
        }

        internal override void PullInterpolatedValues() {

            // Defaults for a missing snapshot: onGround starts true, so both oil pressure bars
            // show as failed until data says otherwise.
            bool[] eecOn = null;
            bool[] crossBleed = null;
            bool[] fuelUsedFlags = null;
            var onGround = true;
            var showFuelUsed = false;
            if (remoteData != null) {
                eecOn = remoteData.getBoolArray("eec");
                crossBleed = remoteData.getBoolArray("xBleed");
                onGround = remoteData.getBool("groundState");
                fuelUsedFlags = remoteData.getBoolArray("ffused");
            }
            // A missing "eec" array counts as both EECs off, which blanks fuel flow, oil pressure
            // and oil temperature below.
            if (eecOn == null) {
                eecOn = new bool[] { false, false };
            }
            if (crossBleed == null) {
                crossBleed = new bool[] { false, false };
            }
            // The factor is 1 when the METRIC_UNITS setting is 0 and otherwise 2.20462262 (pounds
            // per kilogram); for example a fuel value of 1.5 shows as about 3.31 when the setting
            // is nonzero.
            var weightFactor = DisplayForm.instance
                .GetSetupItemValue(CockpitSetupItemsEnum.METRIC_UNITS) == 0
                ? 1
                : 2.20462262;

            // Only the first "ffused" flag is read, and it switches both sides at once; a null
            // array leaves fuel flow shown.
            if (fuelUsedFlags != null) {
                showFuelUsed = fuelUsedFlags[0];
            }
            EngineScale.SetFuelUsed(showFuelUsed);
            var fuelUsedLeft = fuelUsedInterpolators[0].value;
            var fuelUsedRight = fuelUsedInterpolators[1].value;
            var fuelFlowLeft = fuelFlowInterpolators[0].value;
            var fuelFlowRight = fuelFlowInterpolators[1].value;

            var leftFuel = showFuelUsed ? fuelUsedLeft : fuelFlowLeft;
            var rightFuel = showFuelUsed ? fuelUsedRight : fuelFlowRight;

            if (FuelFlowReadouts != null) {
                // A side shows blank (null) unless its EEC is on or fuel used is being shown; with
                // eecOn[0] false and showFuelUsed false the left readout is null.
                FuelFlowReadouts[0].Value = (eecOn[0] || showFuelUsed) ? (double?)weightFactor * leftFuel : null;
                FuelFlowReadouts[1].Value = (eecOn[1] || showFuelUsed) ? (double?)weightFactor * rightFuel : null;
            }
            TrimIndicator.Value = trimInterpolator.value;

            NeedleGauges[0].ActualValue = n2Interpolators[0].value;
            NeedleGauges[1].ActualValue = n2Interpolators[1].value;
            NeedleGauges[0].IsCrossBleed = crossBleed[0];
            NeedleGauges[1].IsCrossBleed = crossBleed[1];
            // Oil pressure is blanked on any side whose EEC is off.
            OilPressureBars[0].CurrentValue = !eecOn[0] ? null : (double?)oilPressureInterpolators[0].value;
            OilPressureBars[1].CurrentValue = !eecOn[1] ? null : (double?)oilPressureInterpolators[1].value;
            // The low caution limit of 10 exists only when the EEC is on and that side's N2 is at
            // least 65; N2 of 70 gives 10, N2 of 60 gives null. Because the comparison is negated,
            // any value for which >= 65 is false also yields null.
            OilPressureBars[0].CautionLow = !eecOn[0] || !(NeedleGauges[0].ActualValue >= 65) ? null : (double?)10;
            OilPressureBars[1].CautionLow = !eecOn[1] || !(NeedleGauges[1].ActualValue >= 65) ? null : (double?)10;
            // Both pressure bars share one failed state, taken directly from the ground flag.
            OilPressureBars[0].IsFailed =
            OilPressureBars[1].IsFailed = onGround;
            OilTemperatureBars[0].CurrentValue = !eecOn[0] ? null : (double?)oilTemperatureInterpolators[0].value;
            OilTemperatureBars[1].CurrentValue = !eecOn[1] ? null : (double?)oilTemperatureInterpolators[1].value;
            // Oil quantity and vibration are not gated by the EEC flags and always show their
            // interpolated values.
            OilQuantityReadouts[0].Value = oilQuantityInterpolators[0].value;
            OilQuantityReadouts[1].Value = oilQuantityInterpolators[1].value;
            VibrationBars[0].CurrentValue = vibrationInterpolators[0].value;
            VibrationBars[1].CurrentValue = vibrationInterpolators[1].value;
        }


        internal override DisplayContainer.PanelFlags GetPanelKind() {
            return DisplayContainer.PanelFlags.Highlighted;
        }

        /// <summary>
        /// The background is cleared before the overlay is drawn so it is painted on top; the child
        /// gauges paint themselves.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            DisplayForm.instance.ApplyTextQuality(e.Graphics);
            e.Graphics.Clear(Palette.tftBackground);
            DrawOverlay(e.Graphics, GetOverlayState());
        }
        /// <summary>
        /// Width and Height are integers, so divisions without an f suffix truncate. With a panel
        /// of 900 by 700: gaugeWidth 225, gaugeHeight 175*9/10 = 157, top 35, center 450,
        /// scaleHalfWidth 36, so the left gauge sits at x = 450 - 225 - 36 = 189.
        /// </summary>
        private void LayoutControls() {
            float panelHeight = Height;
            float panelWidth = Width;
            // Returns when the gauge arrays are not yet assigned, as when a resize arrives before
            // the constructor has created them.
            if (NeedleGauges == null) { return; }

            float gaugeWidth = Width / 4;
            float gaugeHeight = Height / 4 * 9 / 10;
            float top = Height / 20;
            float center = Width / 2;
            float scaleHalfWidth = Width / 25f;
            float readoutOffset = Width / 13f;
            // top accumulates downward, and each row adds its height plus this gap before the next
            // row is placed.
            var gap = Height / 35f; //gap
            int leftGaugeX = (int)(center - gaugeWidth - scaleHalfWidth);
            EngineScale.Location = new Point((int)(center - scaleHalfWidth), 0);

            EngineScale.Width = (int)(scaleHalfWidth * 2);
            EngineScale.Height = Height;
            NeedleGauges[0].Location = new Point(leftGaugeX, (int)top);
            NeedleGauges[1].Location = new Point((int)(center + scaleHalfWidth), (int)top);
            NeedleGauges[0].Height = NeedleGauges[1].Height = (int)gaugeHeight;
            NeedleGauges[0].Width = NeedleGauges[1].Width = (int)gaugeWidth;

            // Multiplying by 10/9 undoes the 9/10 shrink, so the next row starts after the full
            // quarter-height slot; with the numbers above top becomes 35 + 174.4 + 19.6 = 229.
            top += gaugeHeight * 10 / 9 + gap;
            FuelFlowReadouts[0].Height = FuelFlowReadouts[1].Height = Height / 18;
            FuelFlowReadouts[0].Width = FuelFlowReadouts[1].Width = Width / 9;
            FuelFlowReadouts[0].Location = new Point((int)(center - FuelFlowReadouts[0].Width - readoutOffset), (int)top);
            FuelFlowReadouts[1].Location = new Point((int)(center + readoutOffset), (int)top);

            top += FuelFlowReadouts[0].Height + gap;

            // Every tape gauge uses the same box, a seventh of each panel dimension after integer
            // division.
            float barHeight = Height / 7;
            float barWidth = Width / 7;
            var leftPressureBar = OilPressureBars[0];
            var rightPressureBar = OilPressureBars[1];
            var leftTemperatureBar = OilTemperatureBars[0];
            var rightTemperatureBar = OilTemperatureBars[1];

            VibrationBars[0].Height = VibrationBars[1].Height = (int)barHeight;
            rightTemperatureBar.Height = leftTemperatureBar.Height = leftPressureBar.Height = rightPressureBar.Height = (int)barHeight;

            var leftPressure = OilPressureBars[0];
            var rightPressure = OilPressureBars[1];
            var leftTemperature = OilTemperatureBars[0];
            var rightTemperature = OilTemperatureBars[1];

            VibrationBars[0].Width = VibrationBars[1].Width = (int)barWidth;
            rightTemperature.Width = leftTemperature.Width = leftPressure.Width = rightPressure.Width = (int)barWidth;


            // Bars sit flush against the scale strip: the left bar ends at its left edge and the
            // right bar starts at its right edge.
            OilPressureBars[0].Location = new Point((int)(center - barWidth - scaleHalfWidth), (int)top);
            OilPressureBars[1].Location = new Point((int)(center + scaleHalfWidth), (int)top);

            top += barHeight + gap;

            OilTemperatureBars[0].Location = new Point((int)(center - barWidth - scaleHalfWidth), (int)top);
            OilTemperatureBars[1].Location = new Point((int)(center + scaleHalfWidth), (int)top);
            top += barHeight + gap;
            OilQuantityReadouts[0].Height = OilQuantityReadouts[1].Height = Height / 18;
            OilQuantityReadouts[0].Width = OilQuantityReadouts[1].Width = Width / 9;
            // Readouts sit readoutOffset away from the center rather than against the strip, like
            // the fuel flow readouts.
            OilQuantityReadouts[0].Location = new Point((int)(center - OilQuantityReadouts[0].Width - readoutOffset), (int)top);
            OilQuantityReadouts[1].Location = new Point((int)(center + readoutOffset), (int)top);

            top += OilQuantityReadouts[0].Height + gap;


            VibrationBars[0].Location = new Point((int)(center - barWidth - scaleHalfWidth), (int)top);
            VibrationBars[1].Location = new Point((int)(center + scaleHalfWidth), (int)top);
           
            top += barHeight + gap;

            // The trim indicator is placed by fixed fractions of the panel size, independent of
            // the running top, and is visible only when the XPSIGNALS setting equals 1.
            TrimIndicator.Location = new Point((int)(panelWidth * 0.88), (int)(panelHeight * 0.34));
            TrimIndicator.Width = (int)(0.075 * panelWidth);
            TrimIndicator.Height = (int)(0.30 * panelHeight);
            TrimIndicator.Visible = DisplayForm.instance
                .GetSetupItemValue(CockpitSetupItemsEnum.XPSIGNALS) == 1;


            // Passing true also invalidates the child controls, so they repaint at their new
            // sizes.
            Invalidate(true);
        }

        protected override void OnResize(EventArgs e) {
            // The base handler runs first so Width and Height already reflect the new size when
            // the layout is recomputed.
            base.OnResize(e);
            LayoutControls();
        }
    }
}
