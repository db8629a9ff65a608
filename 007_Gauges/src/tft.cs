/*
 * Three double-buffered display controls are painted with GDI+ onto the TFT background colour: a
 * vertical deviation symbol, a caption readout, and a one-line status label. Each of them scales
 * the Graphics to a small fixed logical grid, clears it, and draws its content. It then calls
 * DrawOverlay last with the owning panel's overlay state, so the overlay lands on top. Most
 * property setters compare the new value with the stored one, some after rounding, and set
 * needsRedraw only when the value has really changed.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Gauges
{
    /// <summary>
    /// Shows a pointer against a five-mark dot scale, a framed G/S label, or a rotated deviation
    /// bar, depending on Kind and IsGsMode.
    /// </summary>
    sealed class ActuatorSymbol : DisplayBase
    {
        /// <summary>
        /// The wide flag picks the pen widths and the pointer shape here. In OnPaint it also picks
        /// the logical width, 11.25 units instead of 3.
        /// </summary>
        internal ActuatorSymbol(CockpitPanelBase panel, bool wide)
        {
            DoubleBuffered = true;

            this.panel = panel;
            this.wide = wide;
            scalePen = new Pen(Color.White, wide ? 0.3f : 0.2f);
            pointerPath = new GraphicsPath();
            labelFont = new Font(DisplayForm.DisplayFont, 4f, GraphicsUnit.Pixel);
            framePen = new Pen(Palette.orange, 0.4f);

            BackColor = Color.Transparent;

            if (wide)
            {
                // The wide pointer is a wedge that runs from x = -2.1 to a 1-unit-tall tip at x =
                // 0.5, and is 4 units tall at its back. The narrow one is a diamond from x = 0.25
                // to 2.75 that is 3.5 units tall. Both shapes close by repeating their first
                // point.
                pointerPath.AddLines(new[] {
                    new PointF(-2.1f, -2),
                    new PointF(0.5f, -0.5f),
                    new PointF(0.5f, 0.5f),
                    new PointF(-2.1f, 2),
                    new PointF(-2.1f, -2),
                });
            }
            else
            {
                pointerPath.AddLines(new[] {
                    new PointF(0.25f, 0),
                    new PointF(1.5f, 1.75f),
                    new PointF(2.75f, 0),
                    new PointF(1.5f, -1.75f),
                    new PointF(0.25f, 0),
                });
            }
        }

        /// <summary>
        /// Relies on OnPaint's transform, which puts y = 0 at the vertical centre. Scale dots sit
        /// at ±6 and ±12 units, so a Position of 1 moves the pointer by exactly one dot spacing.
        /// </summary>
        private void DrawScale(Graphics g)
        {
            var spacing = 6;
            var dotSize = 1.5f;
            var halfDot = dotSize / 2;

            scalePen.Color = IsActive ? Palette.orange : Color.White;

            if (IsGsMode)
            {
                // The frame spans y = -7 to 7, a height of 2 × (6 + 1) = 14. The label is centred
                // in it after being shifted down one unit.
                var clip = new RectangleF(0.1f, -spacing - 1f, 2.7f, 2.0f * (spacing + 1f));
                g.DrawRectangle(framePen, clip.X, clip.Y, clip.Width, clip.Height);

                var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                clip.Y += 1.0f;

                g.DrawString("G/S", labelFont,
                    Palette.orangeBrush, clip, sf);
            }
            else
            {
                var deviation = Position;
                // GDI+ y grows downward. A Position of 1.5 moves the pointer 9 units below centre,
                // and -1.5 moves it 9 units above.
                var translateY = (float) (deviation * spacing);

                // A NaN Position skips only the pointer. The centre mark and the dots are still
                // drawn.
                if (!double.IsNaN(Position))
                {
                    var drawn = false;

                    // chevron below grid
                    var state = g.Save();
                    g.TranslateTransform(-0.15f, translateY);

                    if (!IsHidden)
                    {
                        using (Pen pen = new Pen(IsActive ? Palette.orangeBrush : Palette.magentaBrush, wide ? 0.4f : 0.3f))
                        {
                            // Up to |deviation| < 2.4, which is 14.4 units and just past the outer
                            // dot at 12, the pointer is filled. Beyond that it is only outlined,
                            // still at its translated position.
                            if (Math.Abs(deviation) < 2.4)
                            {
                                g.FillPath(IsActive ? Palette.orangeBrush : Palette.magentaBrush, pointerPath);
                                drawn = true;
                            }

                            if (!drawn)
                            {
                                g.DrawPath(pen, pointerPath);
                            }
                        }
                    }
                    // Restoring here keeps the scale marks below from inheriting the pointer's
                    // translation.
                    g.Restore(state);
                }
                // The centre reference is a small rectangle on the wide symbol and a 3-unit line
                // on the narrow one.
                if (wide)
                {
                    g.DrawRectangle(scalePen, 0.3f, -halfDot,
                        dotSize*1.5f, dotSize);
                }
                else
                {
                    g.DrawLine(scalePen, 0, 0, 3, 0);
                }

                // The four dots sit at -6, -12, 6 and 12. Subtracting halfDot from each y centres
                // a dot on its position.
                g.DrawEllipse(scalePen, 0.5f,
                        -spacing - halfDot, dotSize,
                        dotSize);
                g.DrawEllipse(scalePen, 0.5f,
                        -2 * spacing - halfDot, dotSize,
                        dotSize);
                g.DrawEllipse(scalePen, 0.5f,
                        spacing - halfDot, dotSize,
                        dotSize);
                g.DrawEllipse(scalePen, 0.5f,
                        2 * spacing - halfDot, dotSize,
                        dotSize);
            }
        }

        private void DrawDial(Graphics g)
        {
            // The -90° rotation turns the bar sideways. Position is negated, and a NaN is passed
            // on as null.
            g.RotateTransform(-90);
            DeviationIndicator.DrawDeviationBar(g, StartValue, EndValue,
                StepSize, double.IsNaN(Position) ? (double?) null : -Position);
        }

        public double StartValue
        {
            get { return startValue; }
            set
            {
                // Values equal at two decimals count as no change. Starting at 1.001, a set of
                // 1.004 rounds to 1.00 on both sides, so the old value stays and no redraw is
                // flagged.
                if (Math.Round(startValue, 2) == Math.Round(value, 2))
                    return;

                startValue = value;
                needsRedraw = true;
            }
        }

        public double EndValue
        {
            get { return endValue; }
            set
            {
                if (Math.Round(endValue, 2) == Math.Round(value, 2))
                    return;
                endValue = value;
                needsRedraw = true;
            }
        }

        public double StepSize
        {
            get { return stepSize; }
            set
            {
                // Unlike the range bounds, the step size is compared exactly.
                if (StepSize == value)
                    return;
                stepSize = value;
                needsRedraw = true;
            }
        }

        public enum SymbolKind
        {
            None,
            Pump,
            Dial,
        }

        public SymbolKind Kind
        {
            get { return kind; }
            set
            {
                if (value == kind)
                    return;
                kind = value;
                needsRedraw = true;
            }
        }

        public bool IsHidden
        {
            get { return isHidden; }
            set
            {
                if (isHidden == value)
                    return;
                isHidden = value;
                needsRedraw = true;
            }
        }

        public bool IsGsMode
        {
            get { return isGsMode; }
            set
            {
                if (isGsMode == value)
                    return;
                isGsMode = value;
                needsRedraw = true;
            }
        }

        public bool IsActive
        {
            get { return isActive; }
            set
            {
                if (isActive == value)
                    return;
                isActive = value;
                needsRedraw = true;
            }
        }

        public double Position
        {
            get { return position; }
            set
            {
                // Position uses three-decimal rounding, so changes under about 0.0005 are dropped
                // and the stored value does not move.
                if (Math.Round(position, 3) == Math.Round(value, 3))
                    return;

                position = value;
                needsRedraw = true;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;

            DisplayForm.instance.ApplyTextQuality(g);
            // The logical grid is 3 (or 11.25) units wide and 40 tall. Moving y by 20 makes it run
            // from -20 to 20, which fits the dots at ±12. The wide variant also moves x by 2.2 so
            // the wedge's back at -2.1 stays visible.
            g.ScaleTransform(Width / (wide ? 11.25f : 3f), Height / 40f);
            g.TranslateTransform(wide ? 2.2f : 0, 20);

            g.Clear(Palette.tftBackground);

            // With Kind None, only the background and the overlay are painted.
            if (Kind == SymbolKind.Pump)
            {
                DrawScale(g);
            }
            else if (Kind == SymbolKind.Dial)
            {
                DrawDial(g);
            }
            
            DrawOverlay(g, panel.GetOverlayState());
        }

        private double position;
        private double startValue;
        private double endValue;
        private double stepSize;
        private bool wide;
        private bool isHidden;
        private bool isActive;
        private bool isGsMode;
        private CockpitPanelBase panel;
        private Pen scalePen;
        private Pen framePen;
        private Font labelFont;
        private SymbolKind kind;
        private GraphicsPath pointerPath;
    }

    /// <summary>
    /// Shows a caption, a three-digit channel and, optionally, a unit and reading line.
    /// </summary>
    sealed class ReadoutPanel : DisplayBase
    {
        /// <summary>
        /// A plain field with no setter, so changing it does not set needsRedraw.
        /// </summary>
        internal bool ShowValue;

        internal ReadoutPanel(PrimaryFlightDisplay panel)
        {
            this.panel = panel;
            DoubleBuffered = true;

            textFont = new Font(DisplayForm.DisplayFont, 3f, GraphicsUnit.Pixel);
            largeFont = new Font(DisplayForm.DisplayFont, 4f, GraphicsUnit.Pixel);
            struckFont = new Font(DisplayForm.DisplayFont, 3, FontStyle.Strikeout, GraphicsUnit.Pixel);
        }

        public bool IsAlarmed
        {
            get { return isAlarmed; }
            set
            {
                if (isAlarmed == value)
                    return;
                isAlarmed = value;
                needsRedraw = true;
            }
        }

        public float Reading
        {
            get { return reading; }
            set
            {
                // Compared at one decimal, which is the precision the "0.0" format later prints.
                if (Math.Round(reading, 1) == Math.Round(value, 1))
                    return;

                reading = value;
                needsRedraw = true;
            }
        }

        public string Caption
        {
            get { return caption; }
            set
            {
                if (caption == value)
                    return;
                caption = value;
                needsRedraw = true;
            }
        }

        public string Unit
        {
            get { return unit; }
            set
            {
                if (unit == value)
                    return;
                unit = value;
                needsRedraw = true;
            }
        }

        public int Channel
        {
            get { return channel; }
            set
            {
                if (Channel == value)
                    return;
                channel = value;
                needsRedraw = true;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            DisplayForm.instance.ApplyTextQuality(g);
            // The logical drawing area is 17 units wide and 6.5 tall.
            g.ScaleTransform(Width/17f, Height/6.5f);

            g.Clear(Palette.tftBackground);

            if (Caption != null)
            {
                var text = Caption;
                // The channel gets three digits with a leading slash and a trailing degree sign,
                // so 7 becomes "/007°".
                var hdg = string.Format(@"/{0:000}", Channel) + '°';

                float pos = 0;

                float x = g.MeasureString(text, textFont).Width;

                var managed = IsAlarmed;

                g.DrawString(text, textFont, Brushes.White, 0, 0);
                // The channel text starts one unit left of the caption's measured width. When
                // IsAlarmed is set, it uses the strikeout font in orange instead of white.
                g.DrawString(hdg, managed ? struckFont : textFont, managed ? Palette.orangeBrush : Brushes.White, x - 1, 0);

                if (ShowValue)
                {
                    // The second line sits at y = 2.5, with the unit before the value: Unit "kt"
                    // and Reading 12.34 print "kt 12.3".
                    g.DrawString(String.Format(@"{1} {0:0.0}",
                        Reading, Unit), textFont,
                        Brushes.White, 0, pos += 2.5f);
                }
            }

            DrawOverlay(g, panel.GetOverlayState());
        }

        private float reading;
        private int channel;
        private string caption;
        private string unit;
        private PrimaryFlightDisplay panel;
        private Font textFont;
        private Font struckFont;
        private Font largeFont;
        private bool isAlarmed;
    }

    sealed class StatusLabel : DisplayBase
    {
        /// <summary>
        /// unitWidth and unitHeight set the logical grid that the control's pixel size is scaled
        /// to. The text box sits half a unit below the top.
        /// </summary>
        public StatusLabel(PrimaryFlightDisplay panel, int unitWidth, int unitHeight)
        {
            this.panel = panel;
            this.unitWidth = unitWidth;
            this.unitHeight = unitHeight;
            textBounds = new RectangleF(0, 0.5f, unitWidth, unitHeight);
            DoubleBuffered = true;
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Far;
        }

        public string LabelText
        {
            get { return labelText; }
            set
            {
                if (labelText == value)
                    return;
                labelText = value;
                needsRedraw = true;
            }
        }

        /// <summary>
        /// Unlike LabelText, this setter only stores the flag.
        /// </summary>
        public bool warning
        {
            get { return isWarning; }
            set { isWarning = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            DisplayForm.instance.ApplyTextQuality(g);
            g.ScaleTransform((float)Width / unitWidth, (float)Height / unitHeight);
            g.Clear(Palette.tftBackground);

            // This line resets the alignment chosen in the constructor on every paint. A warning
            // draws at the bottom of the box in the larger orange font, and normal text draws at
            // the top in green.
            format.LineAlignment = warning ? StringAlignment.Far : StringAlignment.Near;

            if (LabelText != null)
            g.DrawString(LabelText, 
                warning ? warningFont : normalFont,
                warning ? Palette.orangeBrush : Palette.greenBrush, textBounds, format);

            DrawOverlay(g, panel.GetOverlayState());
        }

        private string labelText;
        private bool isWarning;
        private PrimaryFlightDisplay panel;
        private RectangleF textBounds;
        private int unitWidth;
        private int unitHeight;
        /// <summary>
        /// The pixel sizes are in the scaled logical units, so 3.7 and 3 are fractions of the
        /// unitHeight grid.
        /// </summary>
        private Font warningFont = new Font(DisplayForm.DisplayFont, 3.7f, GraphicsUnit.Pixel);
        private Font normalFont = new Font(DisplayForm.DisplayFont, 3f, GraphicsUnit.Pixel);
        private StringFormat format = new StringFormat();
    }
}
