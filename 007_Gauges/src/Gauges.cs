/*
 * Draws paired instrument displays: GaugeBase paints two round dials side by side and
 * DigitalReadout paints two rounded numbers, both in a fixed design space that OnPaint scales to
 * the control's size. Each GaugeBase subclass only supplies a value-to-angle mapper, label values,
 * coloured zones and tick marks, and DrawDial turns these into arcs, labels, ticks and a needle.
 * Callers push new pairs through NeedleValues or Readings, whose setters flag a redraw only when a
 * value changes at display precision. Each paint ends with the overlay drawn from the source
 * panel's state.
 */
using System;
using System.Drawing;
using System.Linq;

namespace Gauges {
    internal class GaugeBase : DisplayBase {
        private CockpitPanelBase source;

        /// <summary>
        /// Returns an angle in degrees, as DrawArc and FillPie expect. With y pointing down, angles
        /// run clockwise from the positive x axis. DrawDial converts the same value to radians for
        /// Cos and Sin.
        /// </summary>
        public delegate float ScaleFunction(double input);
        internal ScaleFunction ScaleMapper;
        internal int[] LabelValues;
        /// <summary>
        /// Zone i spans ZoneBounds[i] to ZoneBounds[i+1] and uses ZoneColors[i], so ZoneColors must
        /// hold one entry fewer than ZoneBounds.
        /// </summary>
        internal double[] ZoneBounds;
        internal Color[] ZoneColors;
        /// <summary>
        /// Flat (value, style) pairs. Style 0 draws a tick from radius 6.5 to 7.5, style 2 from 7.5
        /// to 8.5 outside the zone ring, and any other style from 6.5 to 8.5.
        /// </summary>
        internal double[] TickSpecs;
        internal bool ShowFill;
        private string title;
        /// <summary>
        /// Index 0 feeds the left dial and index 1 the right dial.
        /// </summary>
        private double[] values = new double[2];
        private Pen zonePen = new Pen(Color.White, 0.5f);
        private Pen tickPen = new Pen(Color.White, 0.3f);
        internal Font LabelFont = new Font(DisplayForm.DisplayFont, 2.6f, GraphicsUnit.Pixel);
        internal Font TitleFont = new Font(DisplayForm.DisplayFont, 3, GraphicsUnit.Pixel);
        /// <summary>
        /// Height of the design space in units. Its width is fixed at 45.
        /// </summary>
        internal int DesignHeight = 18;
        private StringFormat centerFormat = new StringFormat();
        public GaugeBase(CockpitPanelBase source, string title, ScaleFunction scaleMapper, int[] labelValues) {
            this.source = source;
            this.ScaleMapper = scaleMapper;
            this.LabelValues = labelValues;
            this.title = title;
            this.centerFormat.Alignment = this.centerFormat.LineAlignment = StringAlignment.Center;
            this.DoubleBuffered = true;
        }
        public double[] NeedleValues {
            get {
                return this.values;
            }
            set {
                // Compares at two decimals, so a change from 1.001 to 1.004 is ignored. The
                // incoming array needs at least two entries, and its reference is kept.
                if ((Math.Round(this.values[0], 2) == Math.Round(value[0], 2)) && (Math.Round(this.values[1], 2) == Math.Round(value[1], 2))) {
                    return;
                }

                this.values = value;
                this.needsRedraw = true;
            }
        }
        internal virtual void DrawOverlay(Graphics g) { }
        /// <summary>
        /// Returns the colour of the first zone whose upper bound exceeds the value. For the
        /// hydraulic gauge, 2.2 first falls below 2.5 at index 2, giving ZoneColors[1], orange.
        /// Values at or above the last bound fall through to the last colour.
        /// </summary>
        private Color ZoneColorFor(double value) {
            for (int index = 1; index < this.ZoneBounds.Length; index++) {
                if (value < this.ZoneBounds[index]) {
                    return this.ZoneColors[index - 1];
                }
            }
            return this.ZoneColors.Last();
        }
        /// <summary>
        /// Each arc starts where the previous one ended, and its sweep is the angle difference, so
        /// the zones form one continuous ring.
        /// </summary>
        internal virtual void DrawZones(Graphics g, RectangleF bounds) {
            float startAngle = this.ScaleMapper(this.ZoneBounds[0]);
            for (int index = 1; index < this.ZoneBounds.Length; index++) {
                float endAngle = this.ScaleMapper(this.ZoneBounds[index]);
                this.zonePen.Color = this.ZoneColors[index - 1];
                g.DrawArc(this.zonePen, bounds, startAngle, endAngle - startAngle);
                startAngle = endAngle;
            }
        }
        private void DrawDial(Graphics g, double value) {
            // The ring has radius 7.5 around the origin, which OnPaint has already moved to this
            // dial's centre.
            this.DrawZones(g, new RectangleF(-7.5f, -7.5f, 15f, 15f));
            foreach (int label in this.LabelValues) {
                // Labels sit at radius 5, each centred in a 6 by 4 box.
                double labelAngle = Math.PI * this.ScaleMapper(label) / 180;
                float labelX = (float)Math.Cos(labelAngle) * 5;
                float labelY = (float)Math.Sin(labelAngle) * 5;
                RectangleF labelRect = new RectangleF(labelX - 3, labelY - 2, 6, 4);
                g.DrawString(label.ToString(), this.LabelFont, Brushes.White, labelRect, this.centerFormat);
            }
            for (int tick = 0; tick < this.TickSpecs.Length; tick += 2) {
                double tickAngle = Math.PI * this.ScaleMapper(this.TickSpecs[tick]) / 180;
                float innerRadius = (this.TickSpecs[tick + 1] == 2d) ? 7.5f : 6.5f;
                float outerRadius = (this.TickSpecs[tick + 1] == 0d) ? 7.5f : 8.5f;
                float cos = (float)Math.Cos(tickAngle);
                float sin = (float)Math.Sin(tickAngle);
                this.tickPen.Color = this.ZoneColorFor(this.TickSpecs[tick]);
                g.DrawLine(this.tickPen, cos * innerRadius, sin * innerRadius, cos * outerRadius, sin * outerRadius);
            }
            double needleAngle = Math.PI * this.ScaleMapper(value) / 180;
            this.tickPen.Color = Color.White;
            // The fill sweeps from the angle of value 0 to the needle. On the vibration gauge, 0
            // maps to 135° and 2 to 225°, giving a 90° pie.
            float zeroAngle = this.ScaleMapper(0);
            if (this.ShowFill) {
                g.FillPie(Brushes.Gray, -7.5f, -7.5f, 15f, 15f, zeroAngle, this.ScaleMapper(value) - zeroAngle);
            }

            g.DrawLine(this.tickPen, 0, 0, (float)(Math.Cos(needleAngle) * 7.5), (float)(Math.Sin(needleAngle) * 7.5));
        }
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
            Graphics g = e.Graphics;
            DisplayForm.instance.ApplyTextQuality(g);
            // Maps the 45 by DesignHeight design space onto the control, so every later coordinate
            // is in design units.
            g.ScaleTransform(this.Width / 45f, this.Height / (float)this.DesignHeight);
            g.Clear(Palette.tftBackground);
            // Called before any translation, so overrides draw in whole-control design
            // coordinates.
            this.DrawOverlay(g);
            // The title occupies the bottom 4 units, below both dials.
            g.DrawString(this.title, this.TitleFont, Palette.blueBrush, new RectangleF(0, this.DesignHeight - 4, 45, 4), this.centerFormat);
            // Translations accumulate, so the dials centre at (12, 9) and then (33, 9).
            g.TranslateTransform(12, 9);
            this.DrawDial(g, this.NeedleValues[0]);
            g.TranslateTransform(21, 0);
            this.DrawDial(g, this.NeedleValues[1]);

            // At this point the transform is still translated to the right dial's centre.
            this.DrawOverlay(g, this.source.GetOverlayState());
        }
    }

    internal sealed class HydraulicGauge : GaugeBase {
        /// <summary>
        /// Two linear segments: 0 to 2 covers 45° to 135°, and 2 to 4 covers 135° to 315°. For
        /// example, 3 maps to 135 + 90 = 225°.
        /// </summary>
        public HydraulicGauge(CockpitPanelBase source) : base(source, "HYD P", pressure => pressure <= 2 ? (float)(45 + pressure * 45) : (float)(135 + (pressure - 2) * 90), new int[] { 0, 1, 2, 3, 4 }) {
            this.ZoneBounds = new double[] { 0, 2, 2.5, 3.2, 3.5, 4 };
            this.ZoneColors = new Color[] { Palette.red, Palette.orange, Color.White, Palette.orange, Palette.red };
            this.TickSpecs = new double[] { 0, 0, 1, 0, 2, 1, 2.5, 2, 3, 0, 3.2, 2, 3.5, 2, 4, 0 };
        }
        internal override void DrawOverlay(Graphics g) {
            // Drawn at design point (18, 1) in untranslated coordinates.
            g.DrawString("A     B", this.TitleFont, Palette.blueBrush, 18, 1);
        }
    }

    internal sealed class OilPressureGauge : GaugeBase {
        /// <summary>
        /// 270° span starting at 45°. For example, 50 maps to 45 + 135 = 180°.
        /// </summary>
        public OilPressureGauge(CockpitPanelBase source) : base(source, "OIL P", pressure => (float)(45 + pressure / 100 * 270), new int[] { 0, 50, 100 }) {
            this.ZoneBounds = new double[] { 0, 12.5, 25, 100 };
            this.ZoneColors = new Color[] { Palette.red, Palette.orange, Color.White };
            this.TickSpecs = new double[] { 0, 0, 12.5, 2, 25, 2, 50, 0, 100, 0 };
        }
    }

    internal sealed class OilTemperatureGauge : GaugeBase {
        /// <summary>
        /// 220° span starting at 70° for value 0. The lowest zone bound, -22, maps to 45.8° and 200
        /// maps to 290°.
        /// </summary>
        public OilTemperatureGauge(CockpitPanelBase source) : base(source, "OIL T", temperature => (float)(70 + 220 * temperature / 200), new int[] { 0, 100, 200 }) {
            this.ZoneBounds = new double[] { -22, 150, 160, 200 };
            this.ZoneColors = new Color[] { Color.White, Palette.orange, Palette.red };
            this.TickSpecs = new double[] { -22, 0, 0, 0, 50, 0, 100, 0, 150, 2, 160, 2, 200, 0 };
        }
    }

    internal sealed class VibrationGauge : GaugeBase {
        /// <summary>
        /// 0 maps to 135° and 5 maps to 360°.
        /// </summary>
        public VibrationGauge(CockpitPanelBase source) : base(source, "VIB", vibration => (float)(135 + 225 * vibration / 5), new int[] { 0, 1, 2, 3, 4, 5 }) {
            // A shorter design space moves the title band up to y = 11.
            this.DesignHeight = 15;
            this.ZoneBounds = new double[] { 0, 5 };
            this.ZoneColors = new Color[] { Color.White };
            this.TickSpecs = new double[] { 0, 0, 1, 0, 2, 0, 3, 0, 4, 0, 5, 0 };
            ShowFill = true;
        }
    }

    internal sealed class DigitalReadout : DisplayBase {
        private CockpitPanelBase source;
        private string title;
        private double[] values = new double[2];
        private Font valueFont = new Font(DisplayForm.DisplayFont, 4.66f, GraphicsUnit.Pixel);
        private Font titleFont = new Font(DisplayForm.DisplayFont, 2.85f, GraphicsUnit.Pixel);
        private Pen framePen = new Pen(Palette.gaugeLineGray, 0.3f);
        private StringFormat centerFormat = new StringFormat();
        public DigitalReadout(CockpitPanelBase source, string title) {
            this.source = source;
            this.DoubleBuffered = true;
            this.title = title;
            this.centerFormat.Alignment = this.centerFormat.LineAlignment = StringAlignment.Center;
        }
        public double[] Readings {
            get {
                return this.values;
            }
            set {
                // Compares whole numbers, matching what is displayed. Math.Round rounds halves to
                // even, so 2.5 and 2.4 both count as 2.
                if ((Math.Round(this.values[0]) == Math.Round(value[0])) && (Math.Round(this.values[1]) == Math.Round(value[1]))) {
                    return;
                }

                this.values = value;
                this.needsRedraw = true;
            }
        }
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
            Graphics g = e.Graphics;
            DisplayForm.instance.ApplyTextQuality(g);
            // The boxes centre at x = 12 and x = 33, the same centres GaugeBase uses for its
            // dials.
            RectangleF leftBox = new RectangleF(8, 1, 8, 5);
            RectangleF rightBox = new RectangleF(29, 1, 8, 5);
            g.ScaleTransform(this.Width / 45f, this.Height / 7f);
            g.Clear(Palette.tftBackground);
            // The title is centred across the full 45 by 7 area, so it falls between the two
            // boxes.
            g.DrawString(this.title, this.titleFont, Palette.blueBrush, new RectangleF(0, 0, 45, 7), this.centerFormat);
            g.DrawRectangle(this.framePen, leftBox.X, leftBox.Y, leftBox.Width, leftBox.Height);
            g.DrawRectangle(this.framePen, rightBox.X, rightBox.Y, rightBox.Width, rightBox.Height);

            // Shifts only the text rectangles down half a unit. The frames have already been drawn
            // at the original position.
            leftBox.Y += 0.5f;
            rightBox.Y += 0.5f;

            g.DrawString(Math.Round(this.Readings[0]).ToString(), this.valueFont, Brushes.White, leftBox, this.centerFormat);
            g.DrawString(Math.Round(this.Readings[1]).ToString(), this.valueFont, Brushes.White, rightBox, this.centerFormat);

            this.DrawOverlay(g, this.source.GetOverlayState());
        }
    }
}
