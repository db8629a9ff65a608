/*
 * A double-buffered panel that, when ReferenceValue is positive, paints "REF" in green with Count
 * and the value beneath it, then draws the owning display's overlay state. ReferenceValue sets the
 * redraw flag only on change, while Count is a plain field and sets no flag.
 */
using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;


namespace Gauges {
    /// <summary>
    /// Panel showing a reference count and value
    /// </summary>
    sealed class ReferencePanel : DisplayBase
    {
        private PrimaryFlightDisplay display;

        internal ReferencePanel(PrimaryFlightDisplay display)
        {
            this.display = display;

            this.DoubleBuffered = true;
        }

        private double referenceValue;
        private Font font = new Font(DisplayForm.DisplayFont, 2.8f, GraphicsUnit.Pixel);

        public int Count;

        /// <summary>
        /// reference value shown next to the count
        /// </summary>
        public double ReferenceValue
        {
            get { return referenceValue; }
            set
            {
                if (value == referenceValue) return;
                referenceValue = value;
                needsRedraw = true;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics s = e.Graphics;
            DisplayForm.instance.ApplyTextQuality(s);

            // Maps a 13 by 5 unit drawing space onto the panel, so the 2.8-unit font scales with
            // its size; a 130x50 panel gives 10 pixels per unit.
            s.ScaleTransform(Width / 13.0f, Height / 5.0f);
            // Clearing the panel removes any earlier text when the value drops to zero or below.
            s.Clear(Palette.tftBackground);
            if (ReferenceValue > 0)
            {
                // The {0:0} format rounds to whole numbers, so Count 3 with value 12.6 shows as
                // 3/13.
                s.DrawString(
                    string.Format("REF\n{0:0}/{1:0}\n", Count, ReferenceValue),
                    font,
                    Palette.greenBrush,
                    0,
                    0);
            }
            DrawOverlay(s, display.GetOverlayState());
        }

    }
}
