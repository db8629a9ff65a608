/*
 * A double-buffered panel that paints a fixed green text at (50, 20) and a white line from (-100,
 * -100) to (100, 100), then draws the owning display's overlay state on top. Setting Caption only
 * marks the panel for redraw.
 */
using System.Windows.Forms;
using System.Drawing;



namespace Gauges
{
    /// <summary>
    /// Caption panel class
    /// </summary>
    sealed class CaptionPanel : DisplayBase
    {
        private PrimaryFlightDisplay display;

        internal CaptionPanel(PrimaryFlightDisplay display)
        {
            this.display = display;

            this.DoubleBuffered = true;
        }

        private string caption;
        private Font font = new Font(DisplayForm.DisplayFont, 2.8f, GraphicsUnit.Pixel);

        /// <summary>
        /// caption text
        /// </summary>
        public string Caption
        {
            get { return caption; }
            set
            {
                // Assigning the same string returns early, so an unchanged caption does not set
                // the redraw flag.
                if (value == caption) return;
                caption = value;
                needsRedraw = true;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics s = e.Graphics;
            DisplayForm.instance.ApplyTextQuality(s);

            s.DrawString("test", font, Palette.greenBrush, 50.0f, 20.0f);

            s.DrawLine(new Pen(Brushes.White), new Point(-100, -100), new Point(100, 100));
            
            DrawOverlay(s, display.GetOverlayState());
        }

    }
}
