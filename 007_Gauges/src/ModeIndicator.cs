/*
 * Paints a small square indicator from an integer mode: 0 shows only the display background, while
 * 1 to 4 select a two-letter label, a fill color and a text brush from the parallel arrays, drawn
 * as colored text inside a black disc. Setting Mode marks the control for redraw, and each paint
 * ends with the panel's test-holding overlay.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gauges
{

    internal sealed class ModeIndicator : DisplayBase
    {
        CockpitPanelBase displayModel;

        StringFormat cFormat = new StringFormat();
        int _modeInfo = 0;
        Font bigFont = new Font("Verdana", 7, GraphicsUnit.Pixel);

        String[] modeTexts = { "OM", "MM", "IM", "FT" };
        Color[] backgroundColors = { Palette.blue, Palette.orange, Color.White, Color.White };
        Brush[] backgroundBrushes = { Palette.blueBrush, Palette.orangeBrush, Brushes.White, Brushes.White };

        public ModeIndicator(CockpitPanelBase displayModel)
        {
            this.displayModel = displayModel;
            DoubleBuffered = true;
            cFormat.Alignment = StringAlignment.Center;
            cFormat.LineAlignment = StringAlignment.Center;
        }

        public int Mode
        {
            get { return _modeInfo; }
            // needsRedraw is set only when the value actually changes, so repeated identical
            // assignments cause no repaint.
            set { if (_modeInfo != value) { _modeInfo = value; needsRedraw = true; } }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics gr = e.Graphics;
            base.OnPaint(e);
            // Maps the control onto a 20 by 20 logical grid; a 40-pixel-wide control scales x by
            // 2.
            gr.ScaleTransform((float)Width / 20f, (float)Height / 20f);
            DisplayForm.instance.ApplyTextQuality(gr);

            if (Mode != 0)
            {
                gr.Clear(backgroundColors[Mode - 1]);
                gr.FillEllipse(Brushes.Black, 1, 1, 18, 18);
                // The vertical stretch makes the 14-unit text rectangle cover 21 units, centering
                // the label near 10.5.
                gr.ScaleTransform(1.0f, 1.5f);
                RectangleF mRect = new RectangleF(0, 0, 20, 14);
                gr.DrawString(modeTexts[Mode - 1], bigFont, backgroundBrushes[Mode - 1], mRect, cFormat);
            }
            else
            {
                gr.Clear(Palette.tftBackground);
            }
            // Drawn after either branch, so the overlay sits on top in every mode.
            paintTestHoldingList(gr, displayModel.getTestHoldingList());
        }
    }
}
