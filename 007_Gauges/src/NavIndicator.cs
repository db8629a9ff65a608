/*
 * Draws a horizontal situation indicator as a Windows Forms control. Heading, course, bearing and
 * deviation are set through properties that flag a redraw only when the value changes at two
 * decimals. Fixed marker shapes are built once in the constructor, centred on the origin. OnPaint
 * clears the background, then paintHSI scales to a fixed logical canvas, moves the origin to the
 * dial centre and draws layers by chaining rotations, each one relative to the last.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Gauges
{
    internal sealed class NavIndicator: DisplayBase
    {
        private CockpitPanelBase simulator;

        /// <summary>
        /// Null heading is a valid state: paintHSI then shows an orange "HDG" box instead of the
        /// compass rose.
        /// </summary>
        public double? Heading
        {
            get { return _heading; }
            set
            {
                // Two non-null values that round to the same two decimals (e.g. 90.001 and 90.004)
                // are treated as unchanged, so no redraw is flagged. A change between null and a
                // value always gets through.
                if (value != null && _heading != null && Math.Round(value.Value, 2) == Math.Round(_heading.Value, 2))  return;
                if (value == null && _heading == null)  return;
                _heading = value;
                needsRedraw = true;
            }
        }
        private double? _heading;

        internal double Course
        {
            get { return _course; }
            set
            {
                // Same two-decimal rounding test as Heading, so sub-0.005 jitter does not trigger
                // a repaint.
                if (Math.Round(_course, 2) == Math.Round(value, 2)) return;
                _course = value;
                needsRedraw = true;
            }
        }
        private double _course;
        internal double Bearing
        {
            get { return _bearing; }
            set
            {
                if (Math.Round(_bearing, 2) == Math.Round(value, 2)) return;
                _bearing = value;
                needsRedraw = true;
            }
        }
        private double _bearing;
        internal double Deviation
        {
            get { return _deviation; }
            set
            {
                if (Math.Round(_deviation, 2) == Math.Round(value, 2)) return;
                _deviation = value;
                needsRedraw = true;
            }
        }
        private double _deviation;

        /// <summary>
        /// Plain fields with no change check; setting them does not set needsRedraw.
        /// </summary>
        internal bool IsTo = false;
        internal bool IsFrom = false;
        internal bool IsIls = false;
        internal bool IsCompact = false;

        private GraphicsPath hsiPath;
        private GraphicsPath hsiTPath1;
        private GraphicsPath hsiTPath2;
        private GraphicsPath hsiFPath; // from
        private GraphicsPath hsiFPath2; 
        private GraphicsPath hsiCrsPath;
        private GraphicsPath hsiLocPath;
        private Rectangle hsiElipse;

        private Pen pen_magenta = new Pen(Palette.magenta, 1);

        private Pen pen_white_0 = new Pen(Color.White, 1);

        private Pen pen_white_1 = new Pen(Color.White, 1);

        private Pen pen_magenta_dash = new Pen(Palette.magenta, 1);

        private Pen pen_orange = new Pen(Palette.orangeBrush, 0.8f);

        private Font tahoma_8 = new Font("Tahoma", 8, GraphicsUnit.Pixel);

        private Font tahoma_7 = new Font("Tahoma", 7, GraphicsUnit.Pixel);

        private Font tahoma_5 = new Font("Tahoma", 5, GraphicsUnit.Pixel);

        private StringFormat sf = new StringFormat();

        public NavIndicator(CockpitPanelBase simulator, bool isCompact)
        {
            this.simulator = simulator;
            this.IsCompact = isCompact;

            // Centres text in both axes; the compass labels in paintHSI use this field instance.
            sf.Alignment = sf.LineAlignment = StringAlignment.Center;

            // Black dial disc of radius 48 around the origin; tick marks and the course marker are
            // drawn out to this rim.
            hsiElipse = new Rectangle(-48, -48, 48 * 2, 48 * 2);
            pen_white_1.EndCap = LineCap.Square;

            // Fixed aircraft symbol in four separate figures, so the left and right halves are not
            // joined by a line.
            hsiTPath1 = new GraphicsPath();
            hsiTPath1.AddLine(-3, -8, -3, 8);
            hsiTPath1.AddLine(-7, 8, -3, 8);

            hsiTPath1.StartFigure();
            hsiTPath1.AddLine(-10, 0, -3, 0);

            hsiTPath1.StartFigure();
            hsiTPath1.AddLine(3, -8, 3, 8);
            hsiTPath1.AddLine(7, 8, 3, 8);

            hsiTPath1.StartFigure();
            hsiTPath1.AddLine(10, 0, 3, 0);

            int xShift;

            hsiTPath2 = new GraphicsPath();

            // Triangle with its apex at y -20, above the centre; drawn as the To flag.
            hsiTPath2.AddLines(new PointF[]
            {
                new PointF(0, -20), new PointF(-4, -15),
                new PointF(4, -15), new PointF(0, -20)
            });

            hsiFPath = new GraphicsPath();

            // Same triangle flipped, apex at y -15 nearer the centre; drawn as the From flag.
            hsiFPath.AddLines(new PointF[]
            {
                new PointF(0, -15), new PointF(-4, -20),
                new PointF(4, -20), new PointF(0, -15)
            });

            xShift = -48;

            hsiFPath2 = new GraphicsPath();

            // Notched marker whose point sits on the dial rim at (0, -48); it is rotated by Course
            // when drawn.
            hsiFPath2.AddLines(new PointF[]
            {
                new PointF(-4, xShift),new PointF(-4, xShift - 4),
                new PointF(-3, xShift - 4), new PointF(0, xShift),
                new PointF(3, xShift - 4), new PointF(4, xShift - 4),
                new PointF(4, xShift), new PointF(-4, xShift)
            });

            hsiCrsPath = new GraphicsPath();
            // Course needle: arrowhead from radius 23 to 45 with a crossbar, and a tail from 23 to
            // 45 on the other side. The gap between ±23 is left open for the deviation bar, which
            // spans y -22 to 22.
            hsiCrsPath.AddLines(new PointF[] {
                new PointF(-2, -23), new PointF(-2, -26), new PointF(-5, -26),
                new PointF(-5, -29), new PointF(-2, -29),
                new PointF(-2, -42), new PointF(0, -45), new PointF(2, -42),
                new PointF(2, -29), new PointF(5, -29), new PointF(5, -26),
                new PointF(2, -26), new PointF(2, -23), new PointF(-2, -23)
            });
            hsiCrsPath.StartFigure();
            hsiCrsPath.AddLines(new PointF[] {
                new PointF(-2, 23), new PointF(-2, 42), new PointF(0, 45), new PointF(2, 42), new PointF(2, 23), new PointF(-2, 23)
            });

            hsiLocPath = new GraphicsPath();
            // Octagon with corners cut at 36/49, filled grey behind the black dial disc.
            hsiLocPath.AddLines(new PointF[] {
                new PointF(-36, -49), new PointF(36, -49),
                new PointF(49, -36), new PointF(49, 36),
                new PointF(36, 49), new PointF(-36, 49),
                new PointF(-49, 36), new PointF(-49, -36), new PointF(-36, -49)
            });
            hsiPath = new GraphicsPath();

            // Heading index triangle just outside the rim at the top; it is drawn before any
            // rotation, so it stays fixed.
            hsiPath.AddLines(new PointF[] {
                new PointF(0, -49), new PointF(-3, -54), new PointF(3, -54)
            });



            // Draws through an off-screen buffer, so the full clear-and-redraw is not seen
            // flickering.
            DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            base.OnPaint(e);
            DisplayForm.instance.ApplyTextQuality(g);

            g.Clear(Palette.tftBackground);

            paintHSI(g);

            DrawOverlay(g, simulator.GetOverlayState());
        }
        private void paintHSI(Graphics g)
        {
            // This local format is used only for the HDG box; the rose labels use the field sf.
            StringFormat sf = new StringFormat();
            g.Save();

            
            if (IsCompact)
            {
                // Maps a logical canvas 110 units wide (69 tall in compact mode, 115 otherwise)
                // onto the control, so every coordinate below is in those units.
                g.ScaleTransform(this.Width / 110.0f, this.Height / 69.0f);
            }
            else
            {
                g.ScaleTransform(this.Width / 110.0f, this.Height / 115.0f);
            }


            g.TranslateTransform(55, 60);
            g.FillPath(Brushes.Gray, hsiLocPath);
            g.FillEllipse(Brushes.Black, hsiElipse);

            if (Heading != null)
            {
                g.DrawString(IsIls ? "ILS" : "VOR", tahoma_5, Palette.greenBrush, 27, -47);
                g.DrawString(IsTo ? "To" : IsFrom ? "From" : "", tahoma_5, Brushes.White, 30, 37);
            }

            g.DrawPath(pen_white_1, hsiTPath1);

            if (Heading == null)
            {
                RectangleF rect = new RectangleF(-10, -59, 20, 8);
                sf.Alignment = sf.LineAlignment = StringAlignment.Center;
                g.DrawRectangle(pen_orange, rect.X, rect.Y, rect.Width, rect.Height);
                g.DrawString("HDG", tahoma_7, Palette.orangeBrush, rect, sf);
            }
            else
            {
                g.FillPath(Brushes.White, hsiPath);
                                             
                // Cardinal ticks outside the rim: on the first pass only the bottom one, after
                // turning 90° the two side ones. The top is left to the heading triangle. The loop
                // leaves a net 180° rotation.
                for (int i = 0; i < 2; i++)
                {
                    if (i != 0)
                        g.DrawLine(pen_white_0, 0, -47, 0, -50); 
                    g.DrawLine(pen_white_0, 0, 47, 0, 50); 
                    g.RotateTransform(90);
                }

                // Adding 180 − heading to the 180° already applied gives a net −heading. Example:
                // heading 30 turns the rose 30° counter-clockwise, so the 3 label moves to the top
                // index.
                g.RotateTransform(180 - (float)Heading.Value); 
                // 18 steps of 5°, each drawing four ticks 90° apart, cover the full circle at 5°
                // spacing. Multiples of 10° start at radius 42 (long), the rest at 45. The loop
                // adds 90°, which the next line removes.
                for (int i = 0; i < 90; i += 5)
                {
                    float smallSpace = i % 10 == 0 ? 42f : 45f;
                    g.DrawLine(pen_white_0, 0, smallSpace, 0, 48);
                    g.DrawLine(pen_white_0, 0, -smallSpace, 0, -48);
                    g.DrawLine(pen_white_0, smallSpace, 0, 48, 0);
                    g.DrawLine(pen_white_0, -smallSpace, 0, -48, 0);
                    g.RotateTransform(5f);
                }
                g.RotateTransform(-90);

                // Twelve labels every 30°, showing tens of degrees (0, 3, 6 … 33). The twelve 30°
                // turns add up to 360°, leaving the rose frame unchanged.
                for (int i = 0; i < 360; i += 30)
                {
                    RectangleF textRect = new RectangleF(-6, -43, 12, 8);
                    g.DrawString((i / 10).ToString(), tahoma_8, Brushes.White, textRect, this.sf);
                    g.RotateTransform(30);
                }

                // Course is applied relative to the rose frame, then undone, so the marker sits at
                // that compass value.
                g.RotateTransform((float)Course);
                g.DrawPath(pen_magenta, hsiFPath2);

                g.RotateTransform(-(float)Course);

                // Bearing rotation is not undone; the dots, needle, bar and To/From flags that
                // follow all share this frame.
                g.RotateTransform((float)Bearing);
                // Deviation scale dots centred at ±14.5 and ±27.5, about 13 units apart.
                g.DrawEllipse(pen_white_1, -29, -1.5f, 3, 3);
                g.DrawEllipse(pen_white_1, -16, -1.5f, 3, 3);
                g.DrawEllipse(pen_white_1, 13, -1.5f, 3, 3);
                g.DrawEllipse(pen_white_1, 26, -1.5f, 3, 3);

                g.FillPath(Brushes.Black, hsiCrsPath);
                pen_white_0.EndCap = LineCap.Square;
                g.DrawPath(pen_white_1, hsiCrsPath);

                // Maps deviation to dot spacing: 1.0 moves the bar 13 units, near the first dot;
                // 2.0 gives 26, near the outer dot.
                float locPPos = (float)(Deviation * 13f);
                // Only in ILS mode with |deviation| below 2.49 is the bar filled; otherwise,
                // including every VOR case, it is drawn as an outline.
                if (IsIls && Math.Abs(Deviation) < 2.49f)
                {
                    g.FillRectangle(Palette.magentaBrush, locPPos - 2, -22, 4, 44);
                }

                else
                {
                    g.DrawRectangle(pen_magenta_dash, locPPos - 2, -22, 4, 44);
                }

                // Each flag is drawn when its own field is set.
                if (IsTo)
                {
                    g.DrawPath(pen_white_0, hsiTPath2);
                }

                if (IsFrom)
                {
                    g.DrawPath(pen_white_0, hsiFPath);
                }
            }

            DrawOverlay(g, simulator.GetOverlayState());
        }
    }
}
