/*
 * Shows engine instruments for two engines: paired N1, EGT, N2 and fuel-flow dials, plus oil,
 * vibration, hydraulic, fuel and air-temperature displays. ApplyRemoteData stores the latest
 * RemoteData snapshot and feeds it to every Interpolator. PullInterpolatedValues then copies the
 * smoothed values into the gauges and applies the boolean and string flags from that snapshot.
 * updateLocationsEtc positions every child as a fraction of the panel size; it runs once in the
 * constructor, again on each resize, and on RefreshLayout.
 */
using System.Drawing;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObdeTro;
using BeldaLor;
using System.Linq;
namespace Gauges
{
    sealed class EngineDisplayPanel : CockpitPanelBase
    {
        /// <summary>
        /// Null until the first ApplyRemoteData call; PullInterpolatedValues reads it for the flag
        /// section and skips that section while it is null.
        /// </summary>
        ObdeTro.RemoteData rd;
        public N1Gauge[] n1Gauges;
        public N1Gauge[] n2Gauges;
        public N1Gauge[] egtGauges;
        public N1Gauge[] fuelFlowGauges;
        public LinearIndicator[] scaleTicks;
        public HydraulicGauge hydraulicGauge;
        public OilPressureGauge oilPressureGauge;
        public OilTemperatureGauge oilTempGauge;
        public VibrationGauge vibrationGauge;
        public DigitalReadout oilQuantityGauge;
        public DigitalReadout hydQuantityGauge;
        LabelStrip labels;
        public TatGauge airTempDisplay;
        public OilPanel oilPanel;
        public FuelGaugeControl groundStatus;

        /// <summary>
        /// Each array holds one Interpolator per engine index (0 and 1) for the named signal. The
        /// third constructor argument differs between signals.
        /// </summary>
        Interpolator[] n1 = new Interpolator[2] { new Interpolator("n1", 0, 30, false), new Interpolator("n1", 1, 30, false) };
        Interpolator[] n2 = new Interpolator[2] { new Interpolator("n2", 0, 30, false), new Interpolator("n2", 1, 30, false) };
        Interpolator[] maxn1 = new Interpolator[2] { new Interpolator("maxn1", 0, 30, false), new Interpolator("maxn1", 1, 30, false) };
        Interpolator[] egt = new Interpolator[2] { new Interpolator("egt", 0, 200, false), new Interpolator("egt", 1, 200, false) };
        Interpolator[] tla = new Interpolator[2] { new Interpolator("throttle", 0, 50, false), new Interpolator("throttle", 1, 50, false) };
        Interpolator[] ff = new Interpolator[2] { new Interpolator("ff", 0, 5, false), new Interpolator("ff", 1, 5, false) };
        Interpolator[] ffu = new Interpolator[2] { new Interpolator("ffu", 0, 5, false), new Interpolator("ffu", 1, 5, false) };
        Interpolator[] oil = new Interpolator[2] { new Interpolator("oilpres", 0, 5, false), new Interpolator("oilpres", 1, 5, false) };
        Interpolator[] oilt = new Interpolator[2] { new Interpolator("oiltemp", 0, 5, false), new Interpolator("oiltemp", 1, 5, false) };
        Interpolator[] oilq = new Interpolator[2] { new Interpolator("oilqty", 0, 5, false), new Interpolator("oilqty", 1, 5, false) };
        Interpolator[] vib = new Interpolator[2] { new Interpolator("vib", 0, 5, false), new Interpolator("vib", 1, 5, false) };
        /// <summary>
        /// Fuel uses three indices and hyd uses four. In PullInterpolatedValues, hyd[0..1] feed the
        /// quantity readout and hyd[2..3] feed the needle gauge.
        /// </summary>
        Interpolator[] fuel = new Interpolator[3] { new Interpolator("fuel", 0, 10000, false), new Interpolator("fuel", 1, 10000, false), new Interpolator("fuel", 2, 10000, false) };
        Interpolator[] hyd = new Interpolator[4] { new Interpolator("hyd", 0, 40, false), new Interpolator("hyd", 1, 40, false), new Interpolator("hyd", 2, 700, false), new Interpolator("hyd", 3, 700, false) };
        /// <summary>
        /// Collects every Interpolator so ApplyRemoteData can feed them in one loop. A new
        /// Interpolator array must also be added here in the constructor, or it is never fed and
        /// keeps its initial value.
        /// </summary>
        List<Interpolator> interpolators = new List<Interpolator>();

        public EngineDisplayPanel()
        {
            // The first N1Gauge argument differs per row: 100 for N1 and N2, 120 for fuel flow and
            // 860 for EGT. The rows are then set apart only by the flag and property settings that
            // follow.
            n1Gauges = new N1Gauge[2] { new N1Gauge(100f, this), new N1Gauge(100f, this) };
            n2Gauges = new N1Gauge[2] { new N1Gauge(100f, this), new N1Gauge(100f, this) };
            fuelFlowGauges = new N1Gauge[2] { new N1Gauge(120f, this), new N1Gauge(120f, this) };
            egtGauges = new N1Gauge[2] { new N1Gauge(860f, this), new N1Gauge(860f, this) };
            scaleTicks = new LinearIndicator[3] { new LinearIndicator(this, true, Palette.blue), new LinearIndicator(this, false, Palette.blue), new LinearIndicator(this, false, Palette.blue) };
            egtGauges[0].ShowTicks = egtGauges[1].ShowTicks = egtGauges[0].ShowFlexMarker = egtGauges[1].ShowFlexMarker = false;
            egtGauges[0].UseWideReadout = egtGauges[1].UseWideReadout = false;
            // EGT dials hide their numeric value and show the command arc, with ticks and flex
            // marker off. Fuel flow keeps ticks at step 2 with ScaleFactor 10 and no command line.
            egtGauges[0].IsValueHidden = egtGauges[1].IsValueHidden = egtGauges[0].ShowCommandArc = egtGauges[1].ShowCommandArc = true;
            n2Gauges[0].ShowTicks = n2Gauges[1].ShowTicks = n2Gauges[0].ShowFlexMarker = n2Gauges[1].ShowFlexMarker = false;
            n2Gauges[0].UseWideReadout = n2Gauges[1].UseWideReadout = true;
            fuelFlowGauges[0].ShowFlexMarker = fuelFlowGauges[1].ShowFlexMarker = false;
            fuelFlowGauges[0].TickStep = fuelFlowGauges[1].TickStep = 2;
            fuelFlowGauges[0].ArcOffset = fuelFlowGauges[1].ArcOffset = 0f;
            fuelFlowGauges[0].ScaleFactor = fuelFlowGauges[1].ScaleFactor = 10f;
            fuelFlowGauges[0].ShowCommandLine = fuelFlowGauges[1].ShowCommandLine = false;
            fuelFlowGauges[0].IsValueHidden = fuelFlowGauges[1].IsValueHidden = true;
            // inhibitJump is set only on the two hyd channels that drive the hydraulic needle
            // gauge.
            hyd[2].inhibitJump = hyd[3].inhibitJump = true;
            airTempDisplay = new TatGauge(this, true);
            oilPanel = new OilPanel(this);
            groundStatus = new FuelGaugeControl(this, true);
            hydraulicGauge = new HydraulicGauge(this);
            oilPressureGauge = new OilPressureGauge(this);
            oilTempGauge = new OilTemperatureGauge(this);
            vibrationGauge = new VibrationGauge(this);
            oilQuantityGauge = new DigitalReadout(this, "OIL Q %");
            hydQuantityGauge = new DigitalReadout(this, "HYD Q %");
            // The 20 and 83 here match the percentages that updateLocationsEtc later uses for the
            // strip's width and height. The float array gives one position per label.
            labels = new LabelStrip(20f, 83f, new String[] { "N1", "EGT", "N2", "FF" }, new float[] { 18f, 30f, 55f, 71f }, this);

            // Layout runs before the controls are added, so every child already has its size and
            // location when it joins the panel.
            updateLocationsEtc();
            // In WinForms, controls added earlier sit higher in the z-order. Where children
            // overlap, the dials are drawn above the panels added after them.
            Controls.AddRange(n1Gauges);
            Controls.AddRange(n2Gauges);
            Controls.AddRange(egtGauges);
            Controls.AddRange(fuelFlowGauges);
            Controls.AddRange(scaleTicks);
            Controls.Add(oilPanel);
            Controls.Add(airTempDisplay);
            Controls.Add(hydraulicGauge);
            Controls.Add(oilPressureGauge);
            Controls.Add(oilTempGauge);
            Controls.Add(vibrationGauge);
            Controls.Add(labels);
            Controls.Add(oilQuantityGauge);
            Controls.Add(hydQuantityGauge);
            Controls.Add(groundStatus);

            interpolators.AddRange(n1);
            interpolators.AddRange(n2);
            interpolators.AddRange(egt);
            interpolators.AddRange(tla);
            interpolators.AddRange(ff);
            interpolators.AddRange(ffu);
            interpolators.AddRange(oil);
            interpolators.AddRange(oilt);
            interpolators.AddRange(oilq);
            interpolators.AddRange(vib);
            interpolators.AddRange(fuel);
            interpolators.AddRange(maxn1);
            interpolators.AddRange(hyd);

            DoubleBuffered = true;
        }

        /// <summary>
        /// Only stores the snapshot and feeds the interpolators; nothing on screen changes until
        /// PullInterpolatedValues runs. The efis, rt and tci arguments are not used here.
        /// </summary>
        internal override void ApplyRemoteData(ObdeTro.RemoteData rd, ObdeTro.EFIS[] efis, ObdeTro.RouteData rt, BeldaLor.TCASData tci)
        {
            this.rd = rd;
            foreach (var interpolator in interpolators)
            {
                interpolator.feed(rd);
            }
        }

        /// <summary>
        /// Copies interpolated values to the gauges on every call. It then applies discrete flags
        /// only when the last snapshot contains an "eec" entry, and finally computes fuel-flow
        /// values that depend on both parts.
        /// </summary>
        internal override void PullInterpolatedValues()
        {
            Boolean[] eec;
            bool ffused = false;

            n1Gauges[0].ActualValue = n1[0].value;
            n1Gauges[1].ActualValue = n1[1].value;

            egtGauges[0].ActualValue = egt[0].value;
            egtGauges[1].ActualValue = egt[1].value;

            n1Gauges[0].FlexPercent = maxn1[0].value;
            n1Gauges[1].FlexPercent = maxn1[1].value;

            // Keeps the redline at 105 or above but lets a higher flex value raise it. For
            // example, flex 102 gives a redline of 105, and flex 107 gives 107.
            n1Gauges[0].Redline = (float)Math.Max(105.0, n1Gauges[0].FlexPercent);
            n1Gauges[1].Redline = (float)Math.Max(105.0, n1Gauges[1].FlexPercent);

            n2Gauges[0].ActualValue = n2[0].value;
            n2Gauges[1].ActualValue = n2[1].value;

            // Pressure channels are divided by 1000 before reaching the needles, so 3000 becomes
            // 3.0. The hyd[0..1] quantity channels are passed unscaled.
            hydraulicGauge.NeedleValues = new double[2] { hyd[2].value / 1000, hyd[3].value / 1000 };

            oilPressureGauge.NeedleValues = new Double[2] { oil[0].value, oil[1].value };
            oilTempGauge.NeedleValues = new double[2] { oilt[0].value, oilt[1].value };
            vibrationGauge.NeedleValues = new double[2] { vib[0].value, vib[1].value };

            // Converts oil quantity to a percentage of 23.2. For example, a value of 11.6 gives
            // 100 * 11.6 / 23.2 = 50.
            oilQuantityGauge.Readings = new double[2] { 100 * oilq[0].value / 23.2, 100 * oilq[1].value / 23.2 };
            hydQuantityGauge.Readings = new double[2] { hyd[0].value, hyd[1].value };
            // Rounds each fuel reading to the nearest 10 before converting to int. For example,
            // 1234.6 becomes 123.46, then 123, then 1230. Math.Round uses banker's rounding by
            // default, so 1245 gives 124.5, then 124, then 1240, while 1235 gives 1240.
            groundStatus.UpdateWeights(new int[3] { (int)(10 * Math.Round(fuel[0].value / 10)), (int)(10 * Math.Round(fuel[1].value / 10)), (int)(10 * Math.Round(fuel[2].value / 10)) });

            // The presence of "eec" is the only gate for this block. Inside it, every array except
            // fduFused and engineFail is indexed directly, so those signals are expected to be in
            // the snapshot whenever "eec" is.
            if (rd != null && rd.boolData.ContainsKey("eec"))
            {
                eec = rd.getBoolArray("eec");
                Boolean[] tai = rd.getBoolArray("tai");
                Boolean[] reverse = rd.getBoolArray("rev");
                Boolean[] controlConfig = rd.getBoolArray("ctrcfg");
                Boolean[] fduFused = rd.getBoolArray("ffused");
                Boolean[] engineFail = rd.getBoolArray("engfail");
                Boolean[] engineRunning = rd.getBoolArray("engineRunning");
                double[] n1Targets = rd.getDoubleArray("n1Targets");
                // ffused stays false when the "ffused" array is missing. It is also passed to the
                // label strip and later selects fuel-used over fuel-flow for the bottom dials.
                if (fduFused != null)
                    ffused = fduFused[0];

                labels.SetFuelUsed(ffused);

                string athr = rd.getString("at");
                rd.getDoubleOrZero("mach");

                airTempDisplay.StatusText = athr;
                n1Gauges[0].IsReverse = reverse[0];
                n1Gauges[1].IsReverse = reverse[1];
                // Indices 0 and 1 of "rev" are the reverse states. Indices 2 and 3 set the armed
                // state, and only when the array is longer than two entries; otherwise armed stays
                // false.
                n1Gauges[0].IsReverseArmed = reverse.Length > 2 && reverse[2];
                n1Gauges[1].IsReverseArmed = reverse.Length > 2 && reverse[3];

                n1Gauges[0].ReverseTarget = n1Targets[0];
                n1Gauges[1].ReverseTarget = n1Targets[1];

                n1Gauges[0].ShowReverseLine = engineRunning[0];
                n1Gauges[1].ShowReverseLine = engineRunning[1];

                // The TAI label is shown only while that engine's "tai" flag is true; null clears
                // it.
                n1Gauges[0].Label = tai[0] ? "TAI" : null;
                n1Gauges[1].Label = tai[1] ? "TAI" : null;

                // A single eec flag per engine drives the reverse-target marker on that engine's
                // EGT, N1 and fuel-flow dials together.
                egtGauges[0].ShowReverseTargetMarker = n1Gauges[0].ShowReverseTargetMarker = fuelFlowGauges[0].ShowReverseTargetMarker = eec[0];
                egtGauges[1].ShowReverseTargetMarker = n1Gauges[1].ShowReverseTargetMarker = fuelFlowGauges[1].ShowReverseTargetMarker = eec[1];

                // Unlike the other arrays, a missing "engfail" entry is tolerated and leaves both
                // EGT dials in the not-failed state.
                egtGauges[0].IsEngineFailed = engineFail != null && engineFail[0];
                egtGauges[1].IsEngineFailed = engineFail != null && engineFail[1];

                groundStatus.IsConfigFault = controlConfig[0];
                groundStatus.IsCenterTankLocked = rd.getBool("groundState");

                oilPanel.UpdateData(
                    rd.getDoubleArray("oilpres"),
                    rd.getBoolArray("start"),
                    rd.getBoolArray("oilfilterbyp"),
                    rd.getBoolArray("startValveFlash")
                );

                airTempDisplay.TatCelsius = rd.getDoubleOrZero("tat");
            }
            else
            {
                // Without flags, both eec entries are false and ffused stays false, so both
                // fuel-flow dials below are set to 0.
                eec = new Boolean[2];
            }

            // Setup value 0 keeps the factor at 1.0; any other value multiplies by 2.20462262, the
            // kilogram-to-pound factor.
            double kgToLb = DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.WeightUnit) == 0 ? 1.0 : 2.20462262;

            double fuelUsed1 = ffu[0].value;
            double fuelUsed2 = ffu[1].value;

            double fuelFlow1 = ff[0].value;
            double fuelFlow2 = ff[1].value;

            double fuelTarget1 = ffused ? fuelUsed1 : fuelFlow1;
            double fuelTarget2 = ffused ? fuelUsed2 : fuelFlow2;

            // The condition is (eec[0] || ffused). When either flag is true, the dial shows the
            // chosen value times kgToLb; otherwise it shows 0. For example, fuel flow 2.5 in pound
            // mode with eec true gives about 5.51.
            fuelFlowGauges[0].ActualValue = eec[0] || ffused ? kgToLb * fuelTarget1 : 0;
            fuelFlowGauges[1].ActualValue = eec[1] || ffused ? kgToLb * fuelTarget2 : 0;
        }

        internal override DisplayContainer.PanelFlags GetPanelKind()
        {
            return DisplayContainer.PanelFlags.Highlighted;
        }

        /// <summary>
        /// Returns if n1Gauges has not yet been assigned. Otherwise all sizes come from the panel's
        /// current Width and Height, so a resize fully rebuilds the layout.
        /// </summary>
        private void updateLocationsEtc()
        {
            if (n1Gauges == null)
                return;
            float height = Height;
            float width = Width;
            // With width 480: colwidth is 100, innerHeight is 90, offs is 13 (480/35 truncated),
            // and sxr is 24. The right column therefore starts at x = 100 + 13 + 24 = 137.
            float colwidth = (float)width / 4.8f;
            float rowheight = (float)height / 22f;
            float innerHeight = colwidth * 9 / 10;
            // Width / 20 is integer division because both operands are int, so the gap between
            // columns is truncated before it is converted to float.
            float sxr = Width / 20;
            float scaleXafx = Width / 100f;
            float scaleXafy = Height / 100f;
            int offs = (int)((float)width / 35f);

            labels.Location = new Point((int)(16 * scaleXafx), (0));
            labels.Width = (int)(scaleXafx * 20); labels.Height = (int)(scaleXafy * 83);

            // Rows start one twenty-second of the height down, and each later row adds
            // innerHeight. With height 440 and innerHeight 90, the rows begin at y = 20, 110, 200
            // and 290.
            n1Gauges[0].Location = new Point(offs, (int)rowheight);
            n1Gauges[1].Location = new Point((int)(colwidth + offs + sxr), (int)rowheight);

            rowheight += innerHeight * 1;

            egtGauges[0].Location = new Point(offs, (int)rowheight);
            egtGauges[1].Location = new Point((int)(colwidth + offs + sxr), (int)rowheight);

            rowheight += innerHeight * 1;

            n2Gauges[0].Location = new Point(offs, (int)rowheight);
            n2Gauges[1].Location = new Point((int)(colwidth + offs + sxr), (int)rowheight);

            rowheight += innerHeight * 1;

            fuelFlowGauges[0].Location = new Point(offs, (int)rowheight);
            fuelFlowGauges[1].Location = new Point((int)(colwidth + offs + sxr), (int)rowheight);


            rowheight += innerHeight * 1;

            // All eight dials share one size: innerHeight high and colwidth wide.
            fuelFlowGauges[0].Height = egtGauges[0].Height = n2Gauges[0].Height = n1Gauges[0].Height = (int)innerHeight;
            fuelFlowGauges[1].Height = egtGauges[1].Height = n2Gauges[1].Height = n1Gauges[1].Height = (int)innerHeight;
            fuelFlowGauges[0].Width = egtGauges[0].Width = n2Gauges[0].Width = n1Gauges[0].Width = (int)colwidth;
            fuelFlowGauges[1].Width = egtGauges[1].Width = n2Gauges[1].Width = n1Gauges[1].Width = (int)colwidth;

            // The oil panel's y coordinate is scaled from the width, not the height, and is
            // negative, so it starts slightly above the panel's top edge.
            oilPanel.Location = new Point((int)(width * 0.6), (int)(-4 * scaleXafx));
            oilPanel.Height = (int)innerHeight;
            oilPanel.Width = (int)(0.4 * width);

            airTempDisplay.Location = new Point(0, 0);
            airTempDisplay.Width = (int)(width / 2f);
            airTempDisplay.Height = (int)(height / 20f);

            groundStatus.Location = new Point((int)(scaleXafx * 1), (int)(scaleXafy * 60));
            groundStatus.Width = (int)(60 * scaleXafx);
            groundStatus.Height = (int)(43 * scaleXafy);

            // scaleTicks[0] is a vertical line at 53% of the width. Entries 1 and 2 are horizontal
            // lines at 83% and 74% of the height. Together they divide the dial area from the
            // right-hand column of small gauges.
            scaleTicks[0].Width = (int)(1 * scaleXafx);
            scaleTicks[0].Height = (int)(85 * scaleXafy);
            scaleTicks[0].Location = new Point((int)(scaleXafx * 53), (int)(scaleXafy * 15));

            scaleTicks[1].Width = (int)(53 * scaleXafx);
            scaleTicks[1].Height = (int)(1 * scaleXafy);
            scaleTicks[1].Location = new Point((int)(scaleXafx * 0), (int)(scaleXafy * 83));

            scaleTicks[2].Width = (int)(53 * scaleXafx);
            scaleTicks[2].Height = (int)(1 * scaleXafy);
            scaleTicks[2].Location = new Point((int)(scaleXafx * 53), (int)(scaleXafy * 74));

            // The right-hand gauges all start at 55% of the width and are 45% wide. They are
            // stacked by height percentage: 15, 33, 51, 58, 76 and 93.5.
            oilPressureGauge.Location = new Point((int)(scaleXafx * 55), (int)(scaleXafy * 15));
            oilPressureGauge.Width = (int)(45 * scaleXafx);
            oilPressureGauge.Height = (int)(18 * scaleXafy);

            oilTempGauge.Location = new Point((int)(scaleXafx * 55), (int)(scaleXafy * 33));
            oilTempGauge.Width = (int)(45 * scaleXafx);
            oilTempGauge.Height = (int)(18 * scaleXafy);

            oilQuantityGauge.Location = new Point((int)(scaleXafx * 55), (int)(scaleXafy * 51));
            oilQuantityGauge.Width = (int)(45 * scaleXafx);
            oilQuantityGauge.Height = (int)(7 * scaleXafy);

            vibrationGauge.Location = new Point((int)(scaleXafx * 55), (int)(scaleXafy * 58));
            vibrationGauge.Width = (int)(45 * scaleXafx);
            vibrationGauge.Height = (int)(15 * scaleXafy);

            hydraulicGauge.Location = new Point((int)(scaleXafx * 55), (int)(scaleXafy * 76));
            hydraulicGauge.Width = (int)(45 * scaleXafx);
            hydraulicGauge.Height = (int)(18 * scaleXafy);

            hydQuantityGauge.Location = new Point((int)(scaleXafx * 55), (int)(scaleXafy * 93.5));
            hydQuantityGauge.Width = (int)(45 * scaleXafx);
            hydQuantityGauge.Height = (int)(7 * scaleXafy);

            // Passing true also invalidates the children, so they repaint at their new positions.
            this.Invalidate(true);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            updateLocationsEtc();
        }

        /// <summary>
        /// Marshals the layout onto the UI thread with a synchronous Invoke when called from
        /// another thread, then runs the base refresh.
        /// </summary>
        internal override void RefreshLayout()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)this.updateLocationsEtc);
            }
            else
            {
                this.updateLocationsEtc();
            }

            base.RefreshLayout();
        }

        /// <summary>
        /// Paints only the background and the overlay from the base class; each child control
        /// paints itself.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            DisplayForm.instance.ApplyTextQuality(e.Graphics);
            e.Graphics.Clear(Palette.tftBackground);
            DrawOverlay(e.Graphics, GetOverlayState());
        }
    }
}
