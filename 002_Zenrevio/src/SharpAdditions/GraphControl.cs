/*
 * A double-buffered Windows Forms control that exposes read-only Threshold and Spacing values and
 * keeps pens and a font for drawing. Code in the same assembly can set those values through their
 * internal fields.
 */
using System.Drawing;
using System.Windows.Forms;
using AlteLin;

namespace SharpAdditions
{
    public class GraphControl : UserControl, IIndexedNotifier
    {
        internal double threshold;
        internal double spacing;

        public double Threshold
        {
            get { return threshold; }
        }

        public double Spacing
        {
            get { return spacing; }
        }

        private Pen _blackPen = new Pen(Brushes.Black, 2f);
        private Pen _redPen = new Pen(Brushes.Red, 2f);
        private Pen _thickBlackPen = new Pen(Brushes.Black, 3f);
        private Pen _thinBlackPen = new Pen(Brushes.Black, 1f);
        private Font _labelFont = new Font(FontFamily.GenericSansSerif, 15f);

        public GraphControl()
        {
            DoubleBuffered = true;
        }

        /// <summary>
        /// Forces an immediate repaint, whatever refreshRate is passed.
        /// </summary>
        public void Notify(int refreshRate)
        {
            Refresh();
        }
    }
}
