/*
 * User control for IGauge that holds a primary and a secondary value and creates its pens and
 * label font once, as fields of each instance.
 */
using System.Drawing;
using System.Windows.Forms;

namespace _S8p927XkgK16NjztRF2RF6ANIY
{
    internal partial class GaugeControl : UserControl, IGauge
    {
        internal double PrimaryValue;
        internal double SecondaryValue;
        Pen _blackPen = new Pen(Brushes.Black, 2);
        Pen _redPen = new Pen(Brushes.Red, 2);
        Pen _thickPen = new Pen(Brushes.Black, 3);
        Pen _thinPen = new Pen(Brushes.Black, 1);
        Font _labelFont = new Font(FontFamily.GenericSansSerif, 15);
        public GaugeControl()
        {
            // Double buffering draws into an off-screen buffer before showing the result, which
            // avoids flicker on repaint.
            DoubleBuffered = true;
        }
    }
}
