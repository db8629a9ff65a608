/*
 * Builds and drives a two-engine instrument panel. The constructor creates two N1 gauges, two EGT
 * gauges, and oil, air-temperature, fuel, trim, advisory and EICAS panels. It adds either an
 * EngineGaugePanel (cds mode) or two fuel-flow badges, then registers one list of interpolators.
 * ApplyRemoteData keeps the latest RemoteData and feeds it to every registered interpolator.
 * PullInterpolatedValues then copies the smoothed values and the raw flags from that stored data
 * onto the controls. resizeComponents places everything in proportion to the form size, and
 * RefreshLayout reruns it together with updateFqiLayout after setup changes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using BeldaLor;

using ObdeTro;

namespace Gauges
{
    /// <summary>
    /// Holds one interpolator per engine for each smoothed quantity, so index 0 drives the
    /// left-hand control of a pair and index 1 the right-hand one.
    /// </summary>
    class EngineDisplayForm : CockpitPanelBase
    {
        // data
        ObdeTro.RemoteData data;

        // items
        public N1Gauge[] N1Gauges;
        /// <summary>
        /// The EGT gauges reuse the N1Gauge type with an 860 full scale instead of 100, and the
        /// constructor reconfigures their markers.
        /// </summary>
        public N1Gauge[] EgtGauges;
        /// <summary>
        /// Null in cds mode, so every use is guarded by a null check.
        /// </summary>
        public ValueBadge[] FuelIndicators;
        LabelStrip labelStrip;
        public OilPanel OilPanel;
        public TatGauge AirTempDisplay;
        public FuelGaugeControl StatusPanel;
        public PointerScaleGauge TrimGauge;
        /// <summary>
        /// Null unless cds mode, where it takes over the per-engine N2, fuel-flow, oil and
        /// vibration interpolators.
        /// </summary>
        public EngineGaugePanel EecPanel;
        public AdvisoryPanel AdvisoryPanel;
        public EicasPanel EicasPanel;

        // params
        bool cdsMode = false;

        /// <summary>
        /// Chains to the main constructor with cds mode off, giving the fuel-flow badge layout.
        /// </summary>
        public EngineDisplayForm() : this(false)
        {
        }

        // misc
        List<Interpolator> interpolators = new List<Interpolator>();
        /// <summary>
        /// Each per-engine array holds one interpolator for engine 0 and one for engine 1, all
        /// under the same data key; the third argument differs between quantities.
        /// </summary>
        Interpolator[] n1Interpolators = new Interpolator[] {
            new Interpolator("n1", 0, 30d, false),
            new Interpolator("n1", 1, 30d, false)
        };
        Interpolator[] n2Interpolators = new Interpolator[] {
            new Interpolator("n2", 0, 30d, false),
            new Interpolator("n2", 1, 30d, false)
        };
        Interpolator[] ffInterpolators = new Interpolator[] {
            new Interpolator("ff", 0, 5d, false),
            new Interpolator("ff", 1, 5d, false)
        };
        Interpolator[] ffuInterpolators = new Interpolator[] {
            new Interpolator("ffu", 0, 5d, false),
            new Interpolator("ffu", 1, 5d, false)
        };
        Interpolator[] oilpresInterpolators = new Interpolator[] {
            new Interpolator("oilpres", 0, 5d, false),
            new Interpolator("oilpres", 1, 5d, false)
        };
        Interpolator[] oiltempInterpolators = new Interpolator[] {
            new Interpolator("oiltemp", 0, 5d, false),
            new Interpolator("oiltemp", 1, 5d, false)
        };
        Interpolator[] oilqtyInterpolators = new Interpolator[] {
            new Interpolator("oilqty", 0, 5d, false),
            new Interpolator("oilqty", 1, 5d, false)
        };
        Interpolator[] vibInterpolators = new Interpolator[] {
            new Interpolator("vib", 0, 5d, false),
            new Interpolator("vib", 1, 5d, false)
        };
        /// <summary>
        /// Three entries, indexes 0 to 2, whose values go to StatusPanel.UpdateWeights as one
        /// three-element array.
        /// </summary>
        Interpolator[] fuelqtyInterpolators = new Interpolator[] {
            new Interpolator("fuel", 0, 10000d, false),
            new Interpolator("fuel", 1, 10000d, false),
            new Interpolator("fuel", 2, 10000d, false)
        };
        Interpolator[] egtInterpolators = new Interpolator[] {
            new Interpolator("egt", 0, 200d, false),
            new Interpolator("egt", 1, 200d, false)
        };
        Interpolator[] throttleInterpolators = new Interpolator[] {
            new Interpolator("throttle", 0, 50d, false),
            new Interpolator("throttle", 1, 50d, false)
        };
        Interpolator[] n1MaxInterpolators = new Interpolator[] {
            new Interpolator("maxn1", 0, 30d, false),
            new Interpolator("maxn1", 1, 30d, false)
        };
        /// <summary>
        /// The trim gauge has one interpolator, index 0, registered on its own at the end of the
        /// constructor.
        /// </summary>
        Interpolator trimInterpolator = new Interpolator("trim", 0, 5d, false);

        // instantiate and configure
        public EngineDisplayForm(bool cdsMode)
        {
            // Stored first because updateFqiLayout and resizeComponents, both called later in this
            // constructor, branch on it.
            this.cdsMode = cdsMode;

            // configure displays
            N1Gauges = new N1Gauge[] {
                new N1Gauge(100f, this),
                new N1Gauge(100f, this)
            };

            EgtGauges = new N1Gauge[] {
                new N1Gauge(860f, this),
                new N1Gauge(860f, this)
            };

            if (cdsMode)
            {
                EecPanel = new EngineGaugePanel(n2Interpolators, ffInterpolators, ffuInterpolators, oilpresInterpolators,
                    oiltempInterpolators, oilqtyInterpolators, vibInterpolators, this);
            }
            else
            {
                // Two badges, one per engine; only the first constructor argument differs between
                // them.
                FuelIndicators = new ValueBadge[] {
                    new ValueBadge(true, "0.00", 5.5, this, true),
                    new ValueBadge(false, "0.00", 5.5, this, true)
                };
            }

            OilPanel = new OilPanel(this);
            AirTempDisplay = new TatGauge(this, false);
            StatusPanel = new FuelGaugeControl(this, false);
            TrimGauge = new PointerScaleGauge(this);
            AdvisoryPanel = new AdvisoryPanel(this);
            EicasPanel = new EicasPanel(this);

            // display config
            EgtGauges[0].ShowTicks = EgtGauges[1].ShowTicks = EgtGauges[0].ShowFlexMarker = EgtGauges[1].ShowFlexMarker = false;
            EgtGauges[0].UseWideReadout = EgtGauges[1].UseWideReadout = false;
            // EGT gauges hide their numeric value and show the command arc, which is drawn from
            // Commanded and BlinkBelow in PullInterpolatedValues.
            EgtGauges[0].IsValueHidden = EgtGauges[1].IsValueHidden = EgtGauges[0].ShowCommandArc = EgtGauges[1].ShowCommandArc = true;

            // Only the two EGT interpolators get inhibitJump set; every other interpolator keeps
            // its default.
            egtInterpolators[0].inhibitJump = egtInterpolators[1].inhibitJump = true;

            if (cdsMode)
            {
                // In cds mode the labels are fixed at N1 and EGT, and updateFqiLayout returns
                // without touching them.
                labelStrip = new LabelStrip(15.384615f, 100f, new string[] { "N1", "EGT" }, new float[] { 26.2f, 46f }, this);
            }
            else
            {
                // Starts with no labels; updateFqiLayout, which needs labelStrip to exist already,
                // fills them from the FUEL_FF_MODE setup.
                labelStrip = new LabelStrip(15.384615f, 100f, new string[0], new float[0], this);
                updateFqiLayout();
            }

            // display dimensions
            resizeComponents();

            // Controls are added only after resizeComponents has positioned and sized them.
            Controls.AddRange(N1Gauges);
            Controls.AddRange(EgtGauges);
            if (EecPanel != null) Controls.Add(EecPanel);
            Controls.Add(OilPanel);
            Controls.Add(AirTempDisplay);
            Controls.Add(StatusPanel);
            if (FuelIndicators != null) Controls.AddRange(FuelIndicators);
            Controls.Add(labelStrip);
            Controls.Add(TrimGauge);
            // AdvisoryPanel joins the form only when EFIS_AIRPORT is non-zero at construction
            // time; it is still positioned on every resize either way.
            if (DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.EFIS_AIRPORT) != 0)
            {
                Controls.Add(AdvisoryPanel);
            }
            Controls.Add(EicasPanel);

            // interpolators for this display
            interpolators.AddRange(n1Interpolators);
            // Every interpolator that ApplyRemoteData must feed has to be in this list; an array
            // left out would keep its initial value.
            interpolators.AddRange(n2Interpolators);
            interpolators.AddRange(egtInterpolators);
            interpolators.AddRange(throttleInterpolators);
            interpolators.AddRange(ffInterpolators);
            interpolators.AddRange(ffuInterpolators);
            interpolators.AddRange(oilpresInterpolators);
            interpolators.AddRange(oiltempInterpolators);
            interpolators.AddRange(oilqtyInterpolators);
            interpolators.AddRange(vibInterpolators);
            interpolators.AddRange(fuelqtyInterpolators);
            interpolators.AddRange(n1MaxInterpolators);
            interpolators.Add(trimInterpolator);

            // double buffer
            DoubleBuffered = true;
        }

        /// <summary>
        /// Shows N1, EGT and FF labels and the fuel-flow badges when FUEL_FF_MODE is 1, and only N1
        /// and EGT with the badges hidden for any other value.
        /// </summary>
        void updateFqiLayout()
        {
            if (cdsMode)
            {
                return;
            }

            string[] validStrings = new string[] { "N1", "EGT", "FF" };
            float[] closedValues = new float[] { 26.2f, 46f, 52f };
            if (DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.FUEL_FF_MODE) != 1)
            {
                // Take(2) keeps the labels and their positions paired, so both arrays stay the
                // same length.
                validStrings = validStrings.Take(2).ToArray();
                closedValues = closedValues.Take(2).ToArray();
            }
            labelStrip.SetLabels(validStrings, closedValues);

            var fuelFlowMode = DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.FUEL_FF_MODE) == 1;
            if (FuelIndicators != null)
            {
                foreach (var el in FuelIndicators)
                {
                    el.Visible = fuelFlowMode;
                }
            }
        }

        /// <summary>
        /// Lays every control out as fractions of the current Width and Height, so the same
        /// proportions hold at any form size.
        /// </summary>
        void resizeComponents()
        {
            // A resize raised before the constructor has built the gauges finds N1Gauges null and
            // does nothing.
            if (N1Gauges == null)
            {
                return;
            }

            float height = Height;
            float width = Width;

            // Worked example for an 800x600 form: n1Width 200, y starts at 30, hexagonWidth about
            // 61.5, n1Height 600/4*9/10 = 135, xOffset 22.
            float n1Width = width / 4f;
            float y = height / 20f;
            float hexagonWidth = Width / 13f;
            float n1Height = height / 4f * 9f / 10f;

            var xOffset = (int)(width / 35f);
            // The label strip is centred on the gap between the two gauge columns; at 800x600 it
            // starts at x 160 and is 123 wide.
            labelStrip.Location = new Point((int)(n1Width + xOffset - hexagonWidth), 0);
            labelStrip.Width = (int)(hexagonWidth * 2f);
            labelStrip.Height = Height;

            // n1
            N1Gauges[0].Location = new Point(xOffset, (int)y);
            N1Gauges[1].Location = new Point((int)n1Width + xOffset, (int)y);
            // egt
            y += n1Height * 10f / 9f + 1f;
            // The EGT row starts one N1 slot plus 1 pixel lower; at 800x600 y becomes 30 + 150 + 1
            // = 181.
            EgtGauges[0].Location = new Point(xOffset, (int)y);
            EgtGauges[1].Location = new Point((int)n1Width + xOffset, (int)y);
            // At 800x600 this moves y to 343, which is where the engine panel or the fuel badges
            // go.
            y += n1Height * 1.2f;

            // engine panel
            if (cdsMode)
            {
                EecPanel.Location = new Point((int)(n1Width / 2.8f), (int)y);
            }

            // fuel flow
            if (FuelIndicators != null)
            {
                for (int i = 0; i < FuelIndicators.Length; i++)
                {
                    // Even indexes sit left of the label strip and odd indexes sit right of it, so
                    // each pair brackets the strip.
                    var even = (i % 2) == 0;

                    FuelIndicators[i].Height = Height / 18;
                    FuelIndicators[i].Width = Width / 9;

                    // At 800x600 the badges are 88 wide; the left one ends at the strip's left
                    // edge (x 72) and the right one starts at its right edge (x 283).
                    var x = (int)(even ? n1Width + xOffset - hexagonWidth - FuelIndicators[0].Width : n1Width + xOffset + hexagonWidth);
                    FuelIndicators[i].Location = new Point(x, (int)y);

                    // y moves 5 pixels down after each left/right pair, so a further pair would
                    // sit just below.
                    if (!even)
                    {
                        y += 5f;
                    }
                }
            }

            // adjust items
            foreach (var a in N1Gauges.Concat(EgtGauges))
            {
                // Gauge sizes are applied after their locations; the two loops give all four
                // gauges the same height and width.
                a.Height = (int)n1Height;
            }

            foreach (var a in N1Gauges.Concat(EgtGauges))
            {
                a.Width = (int)n1Width;
            }

            if (EecPanel != null)
            {
                EecPanel.Height = (int)n1Height;
                EecPanel.Width = (int)(n1Width * 1.5);
            }

            // The oil, EICAS, advisory and fuel panels share the right-hand 40 percent column and
            // are stacked by height fraction.
            OilPanel.Location = new Point((int)(width * 0.6), 0);
            OilPanel.Height = (int)n1Height;
            OilPanel.Width = (int)(0.4 * width);

            AdvisoryPanel.Location = new Point((int)(width * 0.6), (int)(height * 0.5));
            AdvisoryPanel.Width = (int)(Width * 0.2);
            AdvisoryPanel.Height = (int)(Height * 0.2);

            EicasPanel.Location = new Point((int)(width * 0.6), (int)(height * 0.25));
            EicasPanel.Width = (int)(Width * 0.4);
            EicasPanel.Height = (int)(Height * 0.25);

            AirTempDisplay.Location = new Point(0, 0);
            AirTempDisplay.Width = (int)(width / 2f);
            AirTempDisplay.Height = (int)(height / 20f);

            StatusPanel.Location = new Point((int)(width * 0.6), (int)(height * 0.6));
            StatusPanel.Width = (int)(0.4 * width);
            StatusPanel.Height = (int)(0.4 * height);

            TrimGauge.Location = new Point((int)(width * 0.88), (int)(height * 0.3));
            TrimGauge.Width = (int)(0.075 * width);
            TrimGauge.Height = (int)(0.3 * height);
            // Trim visibility is re-read from EFIS_BARO_MODE on every layout pass, so a setup
            // change takes effect on the next RefreshLayout or resize.
            TrimGauge.Visible = DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.EFIS_BARO_MODE) == 1;

            // Passing true repaints the child controls as well as the form.
            Invalidate(true);
        }

        // called by parent to update layout
        internal override void RefreshLayout()
        {
            if (this.InvokeRequired)
            {
                // Layout changes must run on the UI thread, so the call is marshalled there.
                this.Invoke((MethodInvoker)delegate { this.resizeComponents(); updateFqiLayout(); });
            }
            else
            {
                resizeComponents();
                updateFqiLayout();
            }


            // The base layout runs after this form's own layout, on whichever thread called
            // RefreshLayout.
            base.RefreshLayout();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Keeps the proportional layout in step with every size change.
            resizeComponents();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Text quality is set before any drawing so that the overlay uses it.
            DisplayForm.instance.ApplyTextQuality(e.Graphics);

            e.Graphics.Clear(Palette.tftBackground);

            // The background is cleared first, and the overlay is then drawn over it from the base
            // class state.
            DrawOverlay(e.Graphics, GetOverlayState());
        }

        /// <summary>
        /// Stores data for PullInterpolatedValues to read its flags from, then hands the same
        /// snapshot to every registered interpolator.
        /// </summary>
        internal override void ApplyRemoteData(ObdeTro.RemoteData data, EFIS[] efis, RouteData routeData,
            TCASData tcasData)
        {
            this.data = data;
            foreach (var a in interpolators)
            {
                a.feed(data);
            }
        }

        // interpolate
        internal override void PullInterpolatedValues()
        {
            // eec decides below whether each fuel-flow badge shows a value; without data it
            // becomes two false entries.
            bool[] eec;
            var fuelUsed = false;

            // set values
            N1Gauges[0].ActualValue = n1Interpolators[0].value;
            N1Gauges[1].ActualValue = n1Interpolators[1].value;

            EgtGauges[0].ActualValue = egtInterpolators[0].value;
            EgtGauges[1].ActualValue = egtInterpolators[1].value;

            N1Gauges[0].FlexPercent = n1MaxInterpolators[0].value;
            N1Gauges[1].FlexPercent = n1MaxInterpolators[1].value;

            TrimGauge.Value = trimInterpolator.value;

            // Quantities are rounded to the nearest 10 before display: 1234.6 gives 123.46, which
            // rounds to 123 and yields 1230. Math.Round rounds halves to even, so 1235 gives 1240
            // and 1225 gives 1220.
            StatusPanel.UpdateWeights(new int[] {
                (int)(10 * Math.Round(fuelqtyInterpolators[0].value/10)),
                (int)(10 * Math.Round(fuelqtyInterpolators[1].value/10)),
                (int)(10 * Math.Round(fuelqtyInterpolators[2].value/10))
            });

            if (data != null && data.boolData.ContainsKey("eec")) // data might not be there, especially on first start!
            {
                eec = data.getBoolArray("eec");
                var tai = data.getBoolArray("tai");
                var reverser = data.getBoolArray("rev");
                var ctrcfg = data.getBoolArray("ctrcfg");
                var ffUsed = data.getBoolArray("ffused");
                var engfail = data.getBoolArray("engfail");
                var engineRunning = data.getBoolArray("engineRunning");
                var n1Targets = data.getDoubleArray("n1Targets");
                var startLimit = data.getDoubleArray("startLimit");
                var manualThrottle = data.getDoubleArray("manualThrottle");
                var advs = data.getStringArray("advisories");
                var eicasMsgs = data.getStringArray("eicasOverlayMsgs");
                data.getBool("pause");
                var validN1 = data.getBoolArray("validN1");

                if (manualThrottle != null)
                {
                    N1Gauges[0].SecondaryTarget = manualThrottle[0];
                    N1Gauges[1].SecondaryTarget = manualThrottle[1];
                }

                if (eicasMsgs != null)
                {
                    EicasPanel.OverlayMessages = eicasMsgs;
                }

                if (advs != null)
                {
                    AdvisoryPanel.Advisories = advs;
                }

                // Only the first entry of ffused matters; it switches the label strip, the engine
                // panel and the fuel badges between fuel-used and fuel-flow values.
                if (ffUsed != null)
                {
                    fuelUsed = ffUsed[0];
                }

                labelStrip.SetFuelUsed(fuelUsed);

                var at = data.getString("at");

                AirTempDisplay.StatusText = at;

                // n1
                N1Gauges[0].IsFlexActive = validN1[0];
                N1Gauges[1].IsFlexActive = validN1[1];

                // reverser
                N1Gauges[1].IsReverse = reverser[1];
                N1Gauges[0].IsReverse = reverser[0];
                N1Gauges[1].IsReverse = reverser[1];
                N1Gauges[0].IsReverseArmed = reverser.Length > 2 && reverser[2];
                N1Gauges[1].IsReverseArmed = reverser.Length > 2 && reverser[3];

                N1Gauges[0].ReverseTarget = n1Targets[0];
                N1Gauges[1].ReverseTarget = n1Targets[1];

                N1Gauges[0].ShowReverseLine = engineRunning[0];
                N1Gauges[1].ShowReverseLine = engineRunning[1];

                // The redline is never below 105; a FlexPercent of 107.2 lifts it to 107.2.
                N1Gauges[0].Redline = (float)Math.Max(105, N1Gauges[0].FlexPercent);
                N1Gauges[1].Redline = (float)Math.Max(105, N1Gauges[1].FlexPercent);

                // A null label clears the gauge's text when TAI for that engine is off.
                N1Gauges[0].Label = tai[0] ? "TAI" : null;
                N1Gauges[1].Label = tai[1] ? "TAI" : null;

                // egt
                EgtGauges[0].ShowReverseTargetMarker = N1Gauges[0].ShowReverseTargetMarker = eec[0];
                // The same eec flag drives the reverse-target marker on both gauges of an engine.
                EgtGauges[1].ShowReverseTargetMarker = N1Gauges[1].ShowReverseTargetMarker = eec[1];
                EgtGauges[0].IsEngineFailed = engfail != null && engfail[0];
                EgtGauges[1].IsEngineFailed = engfail != null && engfail[1];

                // With no startLimit array the command arc values are NaN; entries 2 and 3 hold
                // the blink thresholds for engines 0 and 1.
                EgtGauges[0].Commanded = startLimit != null ? startLimit[0] : double.NaN;
                EgtGauges[1].Commanded = startLimit != null ? startLimit[1] : double.NaN;
                EgtGauges[0].BlinkBelow = startLimit != null ? startLimit[2] : double.NaN;
                EgtGauges[1].BlinkBelow = startLimit != null ? startLimit[3] : double.NaN;

                // fuel
                StatusPanel.IsConfigFault = ctrcfg[0];
                StatusPanel.IsCenterTankLocked = data.getBool("groundState");

                if (EecPanel != null)
                {
                    // The engine panel receives the whole eec array plus the fuel-used mode in cds
                    // mode.
                    EecPanel.SetChannelEnabled(eec);
                    EecPanel.FuelUsedMode = fuelUsed;
                }

                // The oil panel is given raw arrays straight from data, not the smoothed oil
                // interpolators.
                OilPanel.UpdateData(
                    data.getDoubleArray("oilpres"),
                    data.getBoolArray("start"),
                    data.getBoolArray("oilfilterbyp"),
                    data.getBoolArray("startValveFlash")
                    );

                AirTempDisplay.TatCelsius = data.getDoubleOrZero("tat");
            }
            else
            {
                // Without data both engines count as having eec off, so neither badge shows a
                // value unless fuel-used mode is on.
                eec = new bool[2];
            }

            // FQI_UNIT 0 leaves values unchanged; any other setting multiplies them by 2.20462262,
            // so 1000 is shown as about 2204.6.
            double unit = DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.FQI_UNIT) == 0 ? 1d : 2.20462262;
            var ffui0 = ffuInterpolators[0].value;
            var ffui1 = ffuInterpolators[1].value;
            var ffi0 = ffInterpolators[0].value;
            var ffi1 = ffInterpolators[1].value;
            // In fuel-used mode the badges show the ffu interpolators; otherwise they show the ff
            // ones.
            var ffValid0 = fuelUsed ? ffui0 : ffi0;
            var ffValid1 = fuelUsed ? ffui1 : ffi1;

            if (FuelIndicators != null)
            {
                // A null Value is set when the engine's eec is off and fuel-used mode is off.
                // Example: eec[0] true and ffi0 2.5 with unit 1 gives 2.5.
                FuelIndicators[0].Value = eec[0] || fuelUsed ? unit * ffValid0 : (double?)null;
                FuelIndicators[1].Value = eec[1] || fuelUsed ? unit * ffValid1 : (double?)null;
            }
        }

        internal override DisplayContainer.PanelFlags GetPanelKind()
        {
            // This panel always reports the Highlighted flag to its container.
            return DisplayContainer.PanelFlags.Highlighted;
        }
    }
}
