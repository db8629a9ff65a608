/*
 * Draws a two-engine instrument panel: a background bitmap with child dial, needle and text
 * controls laid over it. ApplyRemoteData passes each incoming RemoteData snapshot to every
 * interpolator, and also sets the text readouts and starter flags directly from it.
 * PullInterpolatedValues then copies each interpolator's current value, scaled where needed, into
 * the matching gauge. NeedleGauge and TextReadout set needsRedraw only when their shown value
 * actually changes. Every resize recomputes positions from a fixed 1920 by 1920 layout grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BeldaLor;
using ObdeTro;
using System.Drawing;
using System.Drawing.Imaging;

namespace Gauges
{
    /// <summary>
    /// Engine panel: each gauge type comes as a two-element array, where index 0 is the left engine
    /// and index 1 is the right engine.
    /// </summary>
    sealed class EngineGaugePanel3 : PoweredGaugeBase
    {
        Bitmap background;
        /// <summary>
        /// Holds one flag per engine and is replaced wholesale on each non-null update.
        /// PullInterpolatedValues reads elements 0 and 1 to decide the EGT blink.
        /// </summary>
        bool[] starterOn = new bool[2];
        /// <summary>
        /// Each interpolator reads one key at one array index from the remote data. The two
        /// elements differ only in that index.
        /// </summary>
        Interpolator[] n1Interpolators = new Interpolator[]{ new Interpolator("n1", 0, 30, false), new Interpolator("n1", 1, 30, false)};
        Interpolator[] n2Interpolators = new Interpolator[]{ new Interpolator("n2", 0, 30, false), new Interpolator("n2", 1, 30, false)};
        Interpolator[] egtInterpolators = new Interpolator[]{ new Interpolator("egt", 0, 200, false), new Interpolator("egt", 1, 200, false)};
        Interpolator[] fuelFlowInterpolators = new Interpolator[]{ new Interpolator("ff", 0, 5, false), new Interpolator("ff", 1, 5, false)};
        Interpolator[] maxN1Interpolators = new Interpolator[]{ new Interpolator("maxn1", 0, 30, false), new Interpolator("maxn1", 1, 30, false)};
        Interpolator[] oilPressureInterpolators = new Interpolator[]{ new Interpolator("oilpres", 0, 5, false), new Interpolator("oilpres", 1, 5, false)};
        Interpolator[] oilTemperatureInterpolators = new Interpolator[]{ new Interpolator("oiltemp", 0, 5, false), new Interpolator("oiltemp", 1, 5, false)};
        Interpolator[] vibrationInterpolators = new Interpolator[]{ new Interpolator("vib", 0, 5, false), new Interpolator("vib", 1, 5, false)};
        /// <summary>
        /// These interpolators read elements 2 and 3 of the "hyd" array. ApplyRemoteData reads
        /// elements 0 and 1 of the same array for the quantity readouts.
        /// </summary>
        Interpolator[] hydraulicInterpolators = new Interpolator[]{ new Interpolator("hyd", 2, 5, false), new Interpolator("hyd", 3, 5, false)};
        /// <summary>
        /// Flat list of every interpolator, so ApplyRemoteData can feed them all in one loop. An
        /// interpolator that is not added here in the constructor is never fed.
        /// </summary>
        List<Interpolator> interpolators = new List<Interpolator>();

        CounterGauge[] n1Gauges = new CounterGauge[]
        { new CounterGauge(1, 100, -45, 180), new CounterGauge(1, 100, -45, 180) };
        CounterGauge[] egtGauges = new CounterGauge[]
        { new CounterGauge(0, 110, -35, 215), new CounterGauge(0, 110, -35, 215) };
        CounterGauge[] n2Gauges = new CounterGauge[]
        { new CounterGauge(1, 100, -45, 180), new CounterGauge(1, 100, -45, 180) };
        CounterGauge[] fuelFlowGauges = new CounterGauge[]
        { new CounterGauge(2, 60, -40, 220), new CounterGauge(2, 60, -40, 220) };

        /// <summary>
        /// Each NeedleGauge takes its scale minimum and maximum, which UpdateLayout's sibling
        /// OnPaint maps onto the needle sweep.
        /// </summary>
        NeedleGauge[] oilPressureGauges = new NeedleGauge[]
        { new NeedleGauge(0,100), new NeedleGauge(0,100)};
        NeedleGauge[] oilTemperatureGauges = new NeedleGauge[]
        { new NeedleGauge(-50,200), new NeedleGauge(-50,200)};
        NeedleGauge[] vibrationGauges = new NeedleGauge[]
        { new NeedleGauge(0,5), new NeedleGauge(0,5)};
        NeedleGauge[] hydraulicPressureGauges = new NeedleGauge[]
        { new NeedleGauge(0,4000), new NeedleGauge(0,4000)};

        TextReadout autothrottleText = new TextReadout(true);
        TextReadout tatText = new TextReadout(false);
        TextReadout[] oilQuantityTexts = new TextReadout[]
        { new TextReadout(false), new TextReadout(false) };
        TextReadout[] hydraulicQuantityTexts = new TextReadout[]
        { new TextReadout(false), new TextReadout(false) };

        public EngineGaugePanel3()
        {
            DoubleBuffered = true;

            background = Resources2._737_engine_classic;

            interpolators.AddRange(n1Interpolators);
            interpolators.AddRange(n2Interpolators);
            interpolators.AddRange(egtInterpolators);
            interpolators.AddRange(fuelFlowInterpolators);
            interpolators.AddRange(maxN1Interpolators);
            interpolators.AddRange(oilPressureInterpolators);
            interpolators.AddRange(oilTemperatureInterpolators);
            interpolators.AddRange(vibrationInterpolators);
            interpolators.AddRange(hydraulicInterpolators);

            // Adding the gauges as child controls makes them paint above the background that this
            // panel's OnPaint draws.
            Controls.AddRange(n1Gauges);
            Controls.AddRange(n2Gauges);
            Controls.AddRange(egtGauges);
            Controls.AddRange(fuelFlowGauges);
            Controls.AddRange(oilPressureGauges);
            Controls.AddRange(oilTemperatureGauges);
            Controls.AddRange(hydraulicPressureGauges);
            Controls.AddRange(vibrationGauges);
            Controls.AddRange(oilQuantityTexts);
            Controls.AddRange(hydraulicQuantityTexts);
            Controls.Add(autothrottleText);
            Controls.Add(tatText);

            // Only the two N1 dials get this offset. The other counter gauges keep their default.
            n1Gauges[0].NeedleOffset = n1Gauges[1].NeedleOffset = -2;

            // Sizes every child against the panel's initial size. After that, OnResize keeps the
            // layout current.
            UpdateLayout();
        }

        protected override void OnResize(EventArgs e)
        {
            // Recomputes every child's bounds whenever the panel size changes.
            UpdateLayout();
        }

        void UpdateLayout()
        {
            // Positions and sizes are laid out on a 1920 by 1920 grid and scaled separately on
            // each axis. At a width of 960, scaleX is 0.5, so the left N1 dial starts at x 75. The int
            // casts truncate.
            float scaleX = Width / 1920f;
            float scaleY = Height / 1920f;

            // Counter dials sit in two columns, x 151 for the left engine and x 586 for the right.
            // They are stacked in rows at y 327, 707, 1080 and 1405, each 370 grid units square.
            n1Gauges[0].Location = new Point((int)(151 * scaleX), (int)(327 * scaleY));
            n1Gauges[0].Width = (int)(370 * scaleX);
            n1Gauges[0].Height = (int)(370 * scaleY);

            n1Gauges[1].Location = new Point((int)(586 * scaleX), (int)(327 * scaleY));
            n1Gauges[1].Width = (int)(370 * scaleX);
            n1Gauges[1].Height = (int)(370 * scaleY);

            egtGauges[0].Location = new Point((int)(151 * scaleX), (int)(707 * scaleY));
            egtGauges[0].Width = (int)(370 * scaleX);
            egtGauges[0].Height = (int)(370 * scaleY);

            egtGauges[1].Location = new Point((int)(586 * scaleX), (int)(707 * scaleY));
            egtGauges[1].Width = (int)(370 * scaleX);
            egtGauges[1].Height = (int)(370 * scaleY);

            n2Gauges[0].Location = new Point((int)(151 * scaleX), (int)(1080 * scaleY));
            n2Gauges[0].Width = (int)(370 * scaleX);
            n2Gauges[0].Height = (int)(370 * scaleY);

            n2Gauges[1].Location = new Point((int)(586 * scaleX), (int)(1080 * scaleY));
            n2Gauges[1].Width = (int)(370 * scaleX);
            n2Gauges[1].Height = (int)(370 * scaleY);

            fuelFlowGauges[0].Location = new Point((int)(151 * scaleX), (int)(1405 * scaleY));
            fuelFlowGauges[0].Width = (int)(370 * scaleX);
            fuelFlowGauges[0].Height = (int)(370 * scaleY);

            fuelFlowGauges[1].Location = new Point((int)(586 * scaleX), (int)(1405 * scaleY));
            fuelFlowGauges[1].Width = (int)(370 * scaleX);
            fuelFlowGauges[1].Height = (int)(370 * scaleY);

            // Both single readouts sit near the top row of the grid. Their heights come from the
            // same scaleY as everything else, so they stretch with the panel.
            autothrottleText.Location = new Point((int)(409 * scaleX), (int)(65 * scaleY));
            autothrottleText.Width = (int)(294 * scaleX);
            autothrottleText.Height = (int)(66 *scaleY);

            tatText.Location = new Point((int)(1451 * scaleX), (int)(108 * scaleY));
            tatText.Width = (int)(150 * scaleX);
            tatText.Height = (int)(63 * scaleY);

            // Quantity readouts for oil and hydraulics share the columns x 1324 and x 1587.
            oilQuantityTexts[0].Location = new Point((int)(1324 * scaleX), (int)(914 * scaleY));
            oilQuantityTexts[1].Location = new Point((int)(1587 * scaleX), (int)(914 * scaleY));
            oilQuantityTexts[0].Width = oilQuantityTexts[1].Width = (int)(130 * scaleX);
            oilQuantityTexts[0].Height = oilQuantityTexts[1].Height = (int)(66 * scaleY);
            hydraulicQuantityTexts[0].Location = new Point((int)(1324 * scaleX), (int)(1656 * scaleY));
            hydraulicQuantityTexts[1].Location = new Point((int)(1587 * scaleX), (int)(1656 * scaleY));
            hydraulicQuantityTexts[0].Width = hydraulicQuantityTexts[1].Width = (int)(130 * scaleX);
            hydraulicQuantityTexts[0].Height = hydraulicQuantityTexts[1].Height = (int)(66 * scaleY);

            // Needle dials are 270 units square in columns x 1250 and x 1560.
            oilPressureGauges[0].Location = new Point((int)(1250 * scaleX), (int)(280 * scaleY));
            oilPressureGauges[1].Location = new Point((int)(1560 * scaleX), (int)(280 * scaleY));
            oilPressureGauges[0].Width = oilPressureGauges[1].Width = (int)(270 * scaleX);
            oilPressureGauges[0].Height = oilPressureGauges[1].Height = (int)(270 * scaleY);
            oilTemperatureGauges[0].Location = new Point((int)(1250 * scaleX), (int)(608 * scaleY));
            oilTemperatureGauges[1].Location = new Point((int)(1560 * scaleX), (int)(608 * scaleY));
            oilTemperatureGauges[0].Width = oilTemperatureGauges[1].Width = (int)(270 * scaleX);
            oilTemperatureGauges[0].Height = oilTemperatureGauges[1].Height = (int)(270 * scaleY);
            vibrationGauges[0].Location = new Point((int)(1250 * scaleX), (int)(1020 * scaleY));
            vibrationGauges[1].Location = new Point((int)(1560 * scaleX), (int)(1020 * scaleY));
            vibrationGauges[0].Width = vibrationGauges[1].Width = (int)(270 * scaleX);
            vibrationGauges[0].Height = vibrationGauges[1].Height = (int)(270 * scaleY);
            hydraulicPressureGauges[0].Location = new Point((int)(1250 * scaleX), (int)(1360 * scaleY));
            hydraulicPressureGauges[1].Location = new Point((int)(1560 * scaleX), (int)(1360 * scaleY));
            hydraulicPressureGauges[0].Width = hydraulicPressureGauges[1].Width = (int)(270 * scaleX);
            hydraulicPressureGauges[0].Height = hydraulicPressureGauges[1].Height = (int)(270 * scaleY);
        }

        internal override void ApplyRemoteData(ObdeTro.RemoteData re, ObdeTro.EFIS[] efis, ObdeTro.RouteData rd, BeldaLor.TCASData tcasData)
        {
            // Every interpolator is fed before the null check, so they also receive the null
            // snapshot. The explicit cast throws if re is not a BeldaLor.RemoteData, whereas the
            // as-casts below yield null instead.
            foreach (Interpolator f in interpolators)
                f.feed((BeldaLor.RemoteData)re);

            // On a null snapshot, starterOn and all text readouts keep their previous values.
            if (re == null)
                return;

            starterOn = (re as BeldaLor.RemoteData).getBoolArray("start");
            autothrottleText.DisplayText = re.getString("at");
            // Math.Round uses banker's rounding by default, so 2.5 shows as 2 and 3.5 shows as 4.
            tatText.DisplayText = Math.Round(re.getDoubleOrZero("tat")).ToString();

            double[] oilQuantity = (re as BeldaLor.RemoteData).getDoubleArray("oilqty");
            double[] hydraulicQuantity = (re as BeldaLor.RemoteData).getDoubleArray("hyd");

            // Both arrays must hold at least two elements here. Otherwise indexing element 1
            // throws.
            oilQuantityTexts[0].DisplayText = Math.Round(oilQuantity[0]).ToString();
            oilQuantityTexts[1].DisplayText = Math.Round(oilQuantity[1]).ToString();
            hydraulicQuantityTexts[0].DisplayText = Math.Round(hydraulicQuantity[0]).ToString();
            hydraulicQuantityTexts[1].DisplayText = Math.Round(hydraulicQuantity[1]).ToString();
        }

        internal override void PullInterpolatedValues()
        {
            // Only reads interpolator output and never feeds new data. The gauges therefore show
            // whatever ApplyRemoteData last supplied.
            n1Gauges[0].Value = n1Interpolators[0].value;
            n1Gauges[1].Value = n1Interpolators[1].value;

            // The EGT value is divided by ten to fit the 0 to 110 dial, so an interpolated 650
            // displays as 65.
            egtGauges[0].Value = egtInterpolators[0].value / 10;
            egtGauges[1].Value = egtInterpolators[1].value / 10;
            // A dial blinks only while its scaled value is above 69 (raw above 690) and that
            // engine's starter flag from the last update is set.
            egtGauges[0].Blink = egtGauges[0].Value > 69 && starterOn[0];
            egtGauges[1].Blink = egtGauges[1].Value > 69 && starterOn[1];

            n2Gauges[0].Value = n2Interpolators[0].value;
            n2Gauges[1].Value = n2Interpolators[1].value;

            // Fuel flow is multiplied by ten and capped at the dial's 60. For example, 4.2 shows
            // as 42, and 7 would give 70, which shows as 60.
            fuelFlowGauges[0].Value = Math.Min(60, fuelFlowInterpolators[0].value * 10);
            fuelFlowGauges[1].Value = Math.Min(60, fuelFlowInterpolators[1].value * 10);

            // The max N1 value is drawn as an overlay on the same N1 dial rather than on a
            // separate gauge.
            n1Gauges[0].OverlayValue = maxN1Interpolators[0].value;
            n1Gauges[1].OverlayValue = maxN1Interpolators[1].value;

            oilPressureGauges[0].Value = oilPressureInterpolators[0].value;
            oilPressureGauges[1].Value = oilPressureInterpolators[1].value;
            oilTemperatureGauges[0].Value = oilTemperatureInterpolators[0].value;
            oilTemperatureGauges[1].Value = oilTemperatureInterpolators[1].value;
            vibrationGauges[0].Value = vibrationInterpolators[0].value;
            vibrationGauges[1].Value = vibrationInterpolators[1].value;
            hydraulicPressureGauges[0].Value = hydraulicInterpolators[0].value;
            hydraulicPressureGauges[1].Value = hydraulicInterpolators[1].value;
        }

        internal override DisplayContainer.PanelFlags GetPanelKind()
        {
            // This panel always reports the Highlighted kind.
            return DisplayContainer.PanelFlags.Highlighted;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // DrawImage into ClientRectangle stretches the bitmap to the panel. Clearing to black
            // first fills any transparent parts of the image.
            g.Clear(Color.Black);
            g.DrawImage(background, ClientRectangle);
        }
    }

    /// <summary>
    /// Rotating-pointer dial that draws only the needle bitmap on a transparent control.
    /// </summary>
    sealed class NeedleGauge : DisplayBase
    {
        double value;
        int minimum;
        int maximum;
        Bitmap pointer;

        public NeedleGauge(int minimum, int maximum)
        {
            PixelFormat pf = Resources2.classic_overlays.PixelFormat;
            // Crops a 42 by 24 region out of the shared overlay sheet, then rescales it to 12 by 7
            // units for the 100-unit drawing space used in OnPaint.
            pointer = Resources2.classic_overlays.Clone(new Rectangle(151, 40, 42, 24), pf);
            pointer = new Bitmap(pointer, 12, 7);

            DoubleBuffered = true;
            this.maximum = maximum;
            this.minimum = minimum;

            // A transparent back color lets the panel's background bitmap show behind the needle.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
        }

        public double Value
        {
            set
            {
                // Values are compared after rounding to three decimals. For example, 1.2341
                // followed by 1.2344 both give 1.234, so no redraw is requested.
                if (Math.Round(this.value, 3) == Math.Round(value, 3))
                    return;

                this.value = Math.Round(value, 3);
                needsRedraw = true;
            }

            get
            {
                return value;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            DisplayForm.instance.ApplyTextQuality(g);

            // Drawing happens in a 100 by 100 logical space with the origin moved to the dial
            // centre.
            g.ScaleTransform(Width / 100f, Height / 100f);
            g.TranslateTransform(50, 50);

            // Minimum maps to 50 degrees and maximum to 310, a 260-degree sweep, with no clamping
            // outside that range. For oil temperature (-50 to 200), a value of 75 gives 50 + 260 ×
            // 125 / 250 = 180.
            float angle = 50 + (float)(260 * (Value - minimum) / (maximum - minimum));
            angle = 5 * (float)Math.Round(angle / 5); // round to multiple of 5
            g.RotateTransform(angle);
            // After rotation, the pointer is drawn 33 units out from the centre along the rotated
            // x axis and vertically centred on it.
            g.DrawImage(pointer, 33, -pointer.Height / 2);
        }
    }

    /// <summary>
    /// Single-line lime text readout whose font size follows the control width.
    /// </summary>
    sealed class TextReadout : DisplayBase
    {
        Font font;
        string text;
        Brush brush;
        Rectangle textBounds;

        bool useEngineFont;

        StringFormat format = new StringFormat();
        public TextReadout(bool useEngineFont)
        {
            DoubleBuffered = true;

            this.useEngineFont = useEngineFont;
            brush = new SolidBrush(Color.Lime);

            // Centring on both axes keeps the text in the middle of textBounds whatever the font
            // size.
            format.Alignment = format.LineAlignment = StringAlignment.Center;
        }

        public string DisplayText
        {
            set
            {
                // Plain string equality, so setting the same text, or null again, does not trigger
                // a redraw.
                if (value == text)
                    return;

                text = value;
                needsRedraw = true;
            }

            get
            {
                return text;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            DisplayForm.instance.ApplyTextQuality(g);

            // Font pixel size scales with width. At a width of 66 the engine font is 15 px and the
            // digital font is 40 px. The font is disposed when the using block ends.
            using (Font f = font = new Font(useEngineFont ? DisplayForm.EngineFont : DisplayForm.DigitalFont, (float)(Width / 66.0 * (useEngineFont ? 15 : 40)), GraphicsUnit.Pixel))
            {
                // The bounds start 2 pixels down from the top edge of the control.
                textBounds = new Rectangle(0, 2, Width, Height);
                // A null text draws as an empty string, and all text is upper-cased before
                // drawing.
                g.DrawString((DisplayText ?? "").ToUpper(), f, brush, textBounds, format);
            }
        }
    }
}
