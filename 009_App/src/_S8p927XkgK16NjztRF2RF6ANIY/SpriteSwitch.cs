/*
 * Defines a small switch for one entity. It clones a 0x13 by 0x1a sprite from OnImage at a spot
 * chosen by the column and row flags. It paints through a routine fetched with key 0x68.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using ObdeTro;

namespace _S8p927XkgK16NjztRF2RF6ANIY {
    internal class SpriteSwitch : PanelElement {
        private delegate void PaintHandler(SpriteSwitch p0, Graphics p1);
        private Bitmap bitmap;
        private bool topRow;
        public SpriteSwitch(int x, int y, GlobalEntityEnum entity, bool firstColumn, bool topRow) : base(entity, new Rectangle(x, y, 0x13, 0x1a)) {
            this.topRow = topRow;
            int srcX = 0x17d;
            int srcY = 0x37;
            // The source x is 0x17d for the first column and 0x1ab otherwise.
            if (!firstColumn) {
                srcX = 0x1ab;
            }
            // The bottom row moves to y=100 and shifts x by 3 in the first column or by 1
            // otherwise. For example, first column and bottom row gives (0x180, 100).
            if (!topRow) {
                srcY = 100;
                srcX += firstColumn ? 3 : 1;
            }
            bitmap = PanelView.OnImage.Clone(new Rectangle(srcX, srcY, 0x13, 0x1a), PanelView.OnImage.PixelFormat);
        }
        internal override void Draw(Graphics graphics) {
            PaintHandler obj;
            try {
                obj = (PaintHandler)Module1.Invoke.Invoke(0x68);
            } catch (Exception ex) {
                throw;
            }
            obj(this, graphics);
        }
    }
}
