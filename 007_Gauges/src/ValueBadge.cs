/*
 * Shows one nullable number in a large font, left or right aligned, optionally inside a white box.
 * The box width comes from the sample value rather than the current one, so it stays fixed while
 * the value changes. Setting Value queues a repaint, and a null value leaves only the box.
 */
namespace Gauges
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    sealed class ValueBadge : DisplayBase
    {
        private Font valueFont = new Font(FontFamily.GenericSansSerif, 35, GraphicsUnit.Pixel);
        private Pen whitePen = new Pen(Brushes.White, 3);

        private bool alignRight;
        private string format;
        private CockpitPanelBase cockpitDataObject;

        private bool showBorder;
        private StringFormat textFormat = new StringFormat();
        private double? value;
        private double sampleValue;

        public ValueBadge(bool alignRight, string format, double sampleValue, CockpitPanelBase cockpitDataObject, bool showBorder)
        {
            this.cockpitDataObject = cockpitDataObject;
            DoubleBuffered = true;
            this.alignRight = alignRight;
            this.sampleValue = sampleValue;
            this.showBorder = showBorder;

            // The format argument becomes a composite format item, so "F1" yields "{0:F1}".
            this.format = "{0:" + format + "}";
            textFormat.LineAlignment = StringAlignment.Center;
            textFormat.Alignment = alignRight ? StringAlignment.Far : StringAlignment.Near;
        }

        public double? Value
        {
            get
            {
                return value;
            }
            set
            {
                // Equal values, null to null included, return early. BeginInvoke lets callers on
                // other threads set this, but it needs the window handle.
                if (this.value == value) return;
                this.value = value;
                BeginInvoke(new MethodInvoker(Invalidate));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            DisplayForm.instance.ApplyTextQuality(g);

            g.ScaleTransform(Width / 100f, Height / 50f);

            g.Clear(Palette.tftBackground);
            float width = g.MeasureString(string.Format(format, sampleValue), valueFont).Width;

            // In the logical 100 by 50 space the box is the measured width plus 5. A 60-wide
            // sample gives 65, placed at x 25 so the right edge stays at 90, or at x 10 when left
            // aligned.
            RectangleF rect = new RectangleF(5, 5, width + 5, 40);
            if (alignRight) rect.X = 100 - 10 - rect.Width;
            else rect.X = 10;

            if (showBorder)
                g.DrawRectangle(whitePen, rect.X, rect.Y - 1.5f, rect.Width, rect.Height);

            if (Value != null)
            {
                g.DrawString(String.Format(format, Value), valueFont, Brushes.White, rect, textFormat);
            }

            DrawOverlay(g, cockpitDataObject.GetOverlayState());
        }
    }
}
