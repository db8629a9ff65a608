/*
 * Defines a fixed-position indicator for G_OH_OUTFLOW_VALVE with 40 by 40 bounds at (0x708,
 * 0x4aa). It builds a closed rectangular Region and a round-capped 3-pixel white pen once. Both
 * are then used by the painter fetched with key 0x65.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

namespace _S8p927XkgK16NjztRF2RF6ANIY {
    internal class OutflowValveIndicator : PanelElement {
        private delegate void PaintHandler(OutflowValveIndicator p0, Graphics p1);
        private Region region;
        private Pen pen;
        public OutflowValveIndicator() : base(ObdeTro.GlobalEntityEnum.G_OH_OUTFLOW_VALVE, new Rectangle(0x708, 0x4aa, 40, 40)) {
            GraphicsPath path = new GraphicsPath();
            // The five points trace an 80 by 40 box from x -40 to 40 and y -50 to -10. The box
            // lies above the point (0,0) and is centered on it horizontally.
            path.AddLines(new PointF[] { new PointF(-40f, -10f), new PointF(40f, -10f), new PointF(40f, -50f), new PointF(-40f, -50f), new PointF(-40f, -10f) });
            path.CloseFigure();
            region = new Region(path);
            pen = new Pen(Brushes.White, 3f);
            pen.EndCap = LineCap.Round;
        }
        internal override void Draw(Graphics graphics) {
            PaintHandler obj;
            try {
                obj = (PaintHandler)Module1.Invoke.Invoke(0x65);
            } catch (Exception ex) {
                throw;
            }
            obj(this, graphics);
        }
    }
}
