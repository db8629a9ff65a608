/*
 * Defines a label element bound to the single entity D_OH_ELEC. It holds a text area, a bold
 * pixel-sized display font and a highlight flag. Draw fetches a paint routine with key 0x66 and
 * passes it this instance and the Graphics.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using ObdeTro;

namespace _S8p927XkgK16NjztRF2RF6ANIY {
    internal class ElecLabelPanel : PanelElement {
        private delegate void PaintHandler(ElecLabelPanel p0, Graphics p1);
        private Rectangle textArea;
        private Font font;
        private bool highlighted;
        public ElecLabelPanel(int x, int y) : base(GlobalEntityEnum.D_OH_ELEC, new Rectangle(x, y, 0x10e, 120)) {
            // The text area is relative to the element. It starts 15 pixels down and is 280 by
            // 105.
            textArea = new Rectangle(0, 15, 280, 105);
            font = new Font(PanelForm.FontFamilies.Display, 27f, FontStyle.Bold, GraphicsUnit.Pixel);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void SetHighlighted(bool highlighted) {
            this.highlighted = highlighted;
        }
        internal override void Draw(Graphics graphics) {
            PaintHandler obj;
            try {
                // Any exception from the lookup is rethrown unchanged. If the returned object is
                // not a PaintHandler, the cast throws InvalidCastException.
                obj = (PaintHandler)Module1.Invoke.Invoke(0x66);
            } catch (Exception ex) {
                throw;
            }
            obj(this, graphics);
        }
    }
}
