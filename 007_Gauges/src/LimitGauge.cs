/*
 * Draws a limit scale running from +1 to -1, either vertical or horizontal, with arrow markers at
 * the lower and upper limits. Setting LowerLimit or UpperLimit queues an Invalidate on the
 * control's thread. OnPaint then maps each value through ToAxisPosition into a fixed logical space
 * that is scaled to the control, and draws the caption and the shared overlay last.
 */
namespace Gauges
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    sealed class LimitGauge : DisplayBase
    {
        private string text;
        private bool wide;
        private bool rotate;
        private CockpitPanelBase cockpitDataObject;

        private Font textFont = new Font(DisplayForm.DisplayFont, 13, GraphicsUnit.Pixel);
        private Pen whitePen = new Pen(Brushes.White, 1.5f);

        private RectangleF textRect;
        private StringFormat textFormat = new StringFormat();
        private double? lowerLimit;
        private double? upperLimit;

        /// <summary>
        /// Marker shapes are built once around the origin and shared by all instances; OnPaint
        /// moves them into place with TranslateTransform.
        /// </summary>
        static GraphicsPath terminatingArrow;
        static GraphicsPath rightArrow;
        static GraphicsPath leftArrow;
        static LimitGauge()
        {
            terminatingArrow = new GraphicsPath();
            terminatingArrow.AddLines(new PointF[] {
                new PointF(5, 10),
                new PointF(0, 0),
                new PointF(-5, 10),
                new PointF(5, 10),
            });

            rightArrow = new GraphicsPath();
            rightArrow.AddLines(new PointF[] {
                new PointF(0, 5),
                new PointF(10, 0),
                new PointF(0, -5),
                new PointF(0, 5),
            });

            leftArrow = new GraphicsPath();
            leftArrow.AddLines(new PointF[] {
                new PointF(10, 5),
                new PointF(0, 0),
                new PointF(10, -5),
                new PointF(10, 5),
            });
        }

        internal LimitGauge(string text, bool rotate, bool wide, CockpitPanelBase cockpitDataObject)
        {
            this.cockpitDataObject = cockpitDataObject;
            DoubleBuffered = true;
            this.text = text;
            this.wide = wide;
            this.rotate = rotate;

            // Vertically the caption goes below the end of the axis: at y 55 in wide mode, where
            // the axis stops at zero (47.5), otherwise at y 105, below the -1 tick at 90.
            // Horizontally it spans x 35 to 85 under the axis.
            int tx = rotate ? 0 : 35;
            int ty = rotate ? (wide ? 55 : 105) : 15;

            textRect = new RectangleF(tx, ty, rotate ? 40 : 50, 25);
            textFormat.Alignment = StringAlignment.Center;
            textFormat.LineAlignment = rotate ? StringAlignment.Near : StringAlignment.Far;
        }

        internal double? LowerLimit
        {
            get
            {
                return lowerLimit;
            }
            set
            {
                // Equal values, null to null included, return early so no repaint is queued.
                // BeginInvoke lets callers on other threads set this, but it needs the window
                // handle to exist.
                if (lowerLimit == value) return;
                lowerLimit = value;
                BeginInvoke(new MethodInvoker(Invalidate));
            }
        }

        internal double? UpperLimit
        {
            get
            {
                return upperLimit;
            }
            set
            {
                if (upperLimit == value) return;
                upperLimit = value;
                BeginInvoke(new MethodInvoker(Invalidate));
            }
        }

        /// <summary>
        /// Maps +1 to 5 units from the axis start and -1 to 5 units before its end, without
        /// clamping. Vertically the length is 95 and the center 47.5, so +1 gives 5, 0 gives 47.5
        /// and -1 gives 90. Horizontally the results are 5, 57.5 and 110, which puts +1 at the
        /// left.
        /// </summary>
        private float ToAxisPosition(double value)
        {
            float height = (rotate ? 100 : 120) - 5;
            float axisCenter = height * 0.5f;

            float mx = (float)(axisCenter - value * (axisCenter - 5f));
            return mx;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            DisplayForm.instance.ApplyTextQuality(g);

            // All later coordinates are in a logical 40 by 120 or 120 by 40 space.
            if (rotate)
                g.ScaleTransform(Width / 40f, Height / 120f);
            else
                g.ScaleTransform(Width / 120f, Height / 40f);

            g.Clear(Palette.tftBackground);

            if (rotate)
            {
                float my;
                my = ToAxisPosition(1);
                g.DrawLine(whitePen, 15, my, 25, my);
                // Wide mode stops the axis line at zero and skips the -1 tick, so only the upper
                // half of the scale shows.
                my = ToAxisPosition(wide ? 0 : -1);
                g.DrawLine(whitePen, 20, ToAxisPosition(1), 20, my);
                my = ToAxisPosition(0);
                g.DrawLine(whitePen, 15, my, 25, my);
                my = ToAxisPosition(-1);
                if (!wide)
                g.DrawLine(whitePen, 15, my, 25, my);

                if (LowerLimit.HasValue)
                {
                    my = ToAxisPosition(LowerLimit.Value);
                    // The arrow sits at x 7 with its tip at x 17, just left of the axis at 20.
                    // Translating back afterwards keeps later drawing in the untranslated frame.
                    g.TranslateTransform(7, my);
                    g.FillPath(Brushes.White, rightArrow);
                    g.TranslateTransform(-7, -my);
                }

                if (UpperLimit.HasValue)
                {
                    my = ToAxisPosition(UpperLimit.Value);
                    g.TranslateTransform(23, my);
                    g.FillPath(Brushes.White, leftArrow);
                    g.TranslateTransform(-23, -my);
                }
            }
            else
            {
                float mx;
                mx = ToAxisPosition(1);
                g.DrawLine(whitePen, mx, 10, mx, 20);
                g.DrawLine(whitePen, ToAxisPosition(1), 15, ToAxisPosition(-1), 15);
                mx = ToAxisPosition(0);
                g.DrawLine(whitePen, mx, 10, mx, 20);
                mx = ToAxisPosition(-1);
                g.DrawLine(whitePen, mx, 10, mx, 20);

                if (UpperLimit.HasValue)
                {
                    // The triangle's tip sits at y 18, just under the axis line at 15, and points
                    // up at the limit position.
                    mx = ToAxisPosition(UpperLimit.Value);
                    g.TranslateTransform(mx, 18);
                    g.FillPath(Brushes.White, terminatingArrow);
                    g.TranslateTransform(-mx, -18);
                }
            }

            g.DrawString(text, textFont, Brushes.Cyan, textRect, textFormat);

            DrawOverlay(g, cockpitDataObject.GetOverlayState());
        }
    }
}
