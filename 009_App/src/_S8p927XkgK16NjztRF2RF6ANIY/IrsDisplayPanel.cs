/*
 * Defines a display element tied to D_OH_IRS and six dot indicator entities. It holds two text
 * areas, a 40-pixel bold display font, a highlight flag and a dark background brush for its
 * painter. Draw fetches that painter with key 0x67 and calls it with this instance and the
 * Graphics.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using ObdeTro;

namespace _S8p927XkgK16NjztRF2RF6ANIY {
    internal class IrsDisplayPanel : PanelElement {
        private delegate void PaintHandler(IrsDisplayPanel p0, Graphics p1);
        private Rectangle leftArea;
        private Rectangle rightArea;
        private Font font;
        private bool highlighted;
        private Brush backgroundBrush;
        public IrsDisplayPanel(int x, int y) : base(new GlobalEntityEnum[] { GlobalEntityEnum.D_OH_IRS, GlobalEntityEnum.I_OH_IRS_DOT1, GlobalEntityEnum.I_OH_IRS_DOT2, GlobalEntityEnum.I_OH_IRS_DOT3, GlobalEntityEnum.I_OH_IRS_DOT4, GlobalEntityEnum.I_OH_IRS_DOT5, GlobalEntityEnum.I_OH_IRS_DOT6 }, new Rectangle(x, y, 0x137, 0x2f)) {
            // The left area spans x 5 to 185.
            leftArea = new Rectangle(5, 3, 180, 0x2f);
            // The right area starts at x=150, so the two 180-pixel areas overlap by 35 pixels (185
            // - 150).
            rightArea = new Rectangle(150, 3, 180, 0x2f);
            font = new Font(PanelForm.FontFamilies.Display, 40f, FontStyle.Bold, GraphicsUnit.Pixel);
            // FromArgb(30, 30, 30) is an opaque dark gray. The brush is created once per element
            // here.
            backgroundBrush = new SolidBrush(Color.FromArgb(30, 30, 30));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void SetHighlighted(bool highlighted) {
            this.highlighted = highlighted;
        }
        internal override void Draw(Graphics graphics) {
            PaintHandler obj;
            try {
                obj = (PaintHandler)Module1.Invoke.Invoke(0x67);
            } catch (Exception ex) {
                throw;
            }
            obj(this, graphics);
        }
    }
}
