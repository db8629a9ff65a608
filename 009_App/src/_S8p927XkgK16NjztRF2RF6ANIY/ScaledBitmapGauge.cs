/*
 * Defines a gauge element for one entity. Its bounds take the size of the supplied bitmap. It
 * keeps a caller-supplied GaugeScale function and the position for the painter, which is fetched
 * with key 0x64.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using ObdeTro;

namespace _S8p927XkgK16NjztRF2RF6ANIY {
    internal class ScaledBitmapGauge : PanelElement {
        private delegate void PaintHandler(ScaledBitmapGauge p0, Graphics p1);
        private Bitmap bitmap;
        private GaugeScale scale;
        private int x;
        private int y;
        /// <summary>
        /// A null bitmap throws before the body runs, because Width and Height are read in the base
        /// call.
        /// </summary>
        public ScaledBitmapGauge(int x, int y, GlobalEntityEnum entity, GaugeScale scale, Bitmap bitmap) : base(entity, new Rectangle(x, y, bitmap.Width, bitmap.Height)) {
            this.bitmap = bitmap;
            this.scale = scale;
            this.x = x;
            this.y = y;
        }
        internal override void Draw(Graphics graphics) {
            PaintHandler obj;
            try {
                obj = (PaintHandler)Module1.Invoke.Invoke(0x64);
            } catch (Exception ex) {
                throw;
            }
            obj(this, graphics);
        }
        /// <summary>
        /// Maps a raw double to a scaled double; the caller supplies the mapping.
        /// </summary>
        public delegate double GaugeScale(double value);
    }
}
