/*
 * Draws a gauge control that shows a decimal value as a digital counter with a rolling tenths
 * digit, plus a needle image rotated in proportion to the value and an optional second needle for
 * an overlay value. Property setters flag needsRedraw only when the stored value actually changes.
 * OnPaint draws in a 100×100 unit space scaled to the control size. The xpos argument picks where
 * the decimal point is drawn and whether a zero integer part is shown.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Gauges
{
    sealed class CounterGauge : DisplayBase
    {
        double _mach;
        double? _csp = null;

        Brush brush;
        Font sfont;

        double max;

        int ynull;
        int ypos;
        int xpos;

        Bitmap tbmpMach;
        Bitmap tbmpCsp;

        bool _hide = false;

        public float NeedleOffset = 0;

        public CounterGauge(int machpos, double max, int ynull, int ypos)
        {
            PixelFormat px = Resources2.classic_overlays.PixelFormat;

            // Each needle image is cut from the shared overlay sheet and then rescaled to 12×7
            // pixels.
            tbmpMach = Resources2.classic_overlays.Clone(new Rectangle(151, 40, 42, 24), px);
            tbmpMach = new Bitmap(tbmpMach, 12, 7);

            tbmpCsp = Resources2.classic_overlays.Clone(new Rectangle(95, 35, 35, 35), px);
            tbmpCsp = new Bitmap(tbmpCsp, 12, 7);

            this.xpos = machpos;
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            this.max = max;
            this.ynull = ynull;
            this.ypos = ypos;
            this.sfont = new Font(DisplayForm.EngineFont, 20, GraphicsUnit.Pixel);
            this.brush = new SolidBrush(Color.Lime);
        }

        public bool Blink
        {
            get { return _hide; }
            set
            {
                if (_hide == value) return;
                _hide = value;
                needsRedraw = true;
            }
        }

        public double Value
        {
            get { return _mach; }

            set
            {
                // Values are compared and stored at three decimals, so 0.8504 followed by 0.8498
                // (both 0.850) triggers no redraw.
                if (Math.Round(_mach, 3) == Math.Round(value, 3)) return;
                else _mach = Math.Round(value, 3);

                needsRedraw = true;
            }
        }

        public double? OverlayValue
        {
            get { return _csp; }

            set
            {
                if (_csp == value) return;
                _csp = value;
                needsRedraw = true;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            DisplayForm.instance.ApplyTextQuality(g);

            g.ScaleTransform(this.Width / 100.0F, this.Height / 100.0F);

            RectangleF REC = new RectangleF(28, 36, 38, 28);
            StringFormat format = new StringFormat();

            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Far;

            // While Blink is set, the digits are drawn only when util.blink(1) returns true; the
            // needles below are drawn either way.
            if (!Blink || BeldaLor.util.blink(1))
            {
                int imach = (int)Value;
                // A zero integer part is left blank unless xpos is 2.
                if (imach > 0 || xpos == 2)
                    g.DrawString(imach.ToString(), sfont, brush, REC, format);

                if (xpos == 1)
                    g.DrawString(".", sfont, brush, REC.X + 29, REC.Y + 4);
                else if (xpos == 2)
                    g.DrawString(".", sfont, brush, REC.X + 19, REC.Y + 4);

                REC.Width += 9;

                g.SetClip(REC);

                // For Value 0.87, dec is 8 and offset is about 0.7; dec then becomes 0, and pos is
                // 36 − 22.9 + 14.5·6/9 ≈ 22.8, so the clipped column draws 0, 9, 8, 7 downward,
                // shifted by ninths of a digit height.
                int dec = (int)(Value * 10) % 10;
                float offset = (float)(Value - (int)Value) * 10 - dec;

                dec = (dec + 2) % 10;
                float pos = REC.Y - 8.4f - 14.5f + (14.5f * (int)Math.Round(9 * offset) / 9);

                for (int i = 0; i < 4; i++)
                {
                    g.DrawString(dec.ToString(), sfont, brush, REC.X + 32, pos);
                    dec = (dec + 9) % 10;
                    pos += 14.5f;
                }

                g.ResetClip();
            }

            g.TranslateTransform(50, 50);
            GraphicsState gs = g.Save();

            // The angle runs linearly from ynull degrees at zero to ypos degrees at max, then
            // snaps to 5° steps.
            float angle = (ynull + (float)((ypos - ynull) * (Value / max)));
            angle = (float)(5 * Math.Round((angle / 5)));

            g.RotateTransform(angle);
            g.DrawImage(tbmpMach, 35 + NeedleOffset, -tbmpMach.Height / 2);
            // Restoring drops the needle rotation so the overlay rotates from the centre origin;
            // its angle is not snapped.
            g.Restore(gs);

            if (!OverlayValue.HasValue) return;

            g.RotateTransform(ynull + (float)((ypos - ynull) * (OverlayValue.Value / max)));
            g.DrawImage(tbmpCsp, 42, -tbmpCsp.Height / 2);
        }
    }
}
