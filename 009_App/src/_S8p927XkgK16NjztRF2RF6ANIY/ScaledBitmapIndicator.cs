/*
 * Defines an indicator element for one entity, sized to the given bitmap. It stores a ValueScale
 * mapping and its x, y position for the paint routine fetched with key 0x63.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using ObdeTro;

namespace _S8p927XkgK16NjztRF2RF6ANIY {
    internal class ScaledBitmapIndicator : PanelElement {
        private delegate void PaintHandler(ScaledBitmapIndicator p0, Graphics p1);
        private Bitmap bitmap;
        private ValueScale scale;
        private int x;
        private int y;
        /// <summary>
        /// The bitmap is read for its size before any field is set, so passing null throws
        /// immediately.
        /// </summary>
        public ScaledBitmapIndicator(int x, int y, GlobalEntityEnum entity, ValueScale scale, Bitmap bitmap) : base(entity, new Rectangle(x, y, bitmap.Width, bitmap.Height)) {
            this.bitmap = bitmap;
            this.scale = scale;
            this.x = x;
            this.y = y;
        }
        internal override void Draw(Graphics graphics) {
            PaintHandler obj;
            try {
                obj = (PaintHandler)Module1.Invoke.Invoke(0x63);
            } catch (Exception ex) {
                throw;
            }
            obj(this, graphics);
        }
        /// <summary>
        /// Caller-supplied function turning an entity value into a scaled double.
        /// </summary>
        public delegate double ValueScale(double value);
    }
}
