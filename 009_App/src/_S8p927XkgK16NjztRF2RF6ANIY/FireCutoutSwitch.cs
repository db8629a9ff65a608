/*
 * Models a switch with a paired indicator. The Left flag selects either the
 * S_FIRE_CUTOUT_CP/I_FW_CP pair or the S_FIRE_CUTOUT_FO/I_FW_FO pair. SetValue sets Level to 1 and
 * Activate sets it to 0. Drawing goes to a routine fetched with key 0x6b.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using ObdeTro;

namespace _S8p927XkgK16NjztRF2RF6ANIY {
    internal class FireCutoutSwitch : PanelElement {
        private delegate void PaintHandler(FireCutoutSwitch p0, Graphics p1);
        private Bitmap bitmap;
        public FireCutoutSwitch(int x, int y, bool Left) : base(Left ? new GlobalEntityEnum[] { GlobalEntityEnum.S_FIRE_CUTOUT_CP, GlobalEntityEnum.I_FW_CP } : new GlobalEntityEnum[] { GlobalEntityEnum.S_FIRE_CUTOUT_FO, GlobalEntityEnum.I_FW_FO }, new Rectangle(x, y, 0x3d, 0x3f)) {
            // The whole 0x3d by 0x3f bounds acts as the clickable area.
            hitAreas.Add(bounds);
            // Clones a 70 by 0x4a region of the shared OnImage sheet, keeping its pixel format, so
            // this element owns a separate Bitmap.
            bitmap = PanelView.OnImage.Clone(new Rectangle(13, 0x126, 70, 0x4a), PanelView.OnImage.PixelFormat);
        }
        internal override void Draw(Graphics graphics) {
            PaintHandler obj;
            try {
                obj = (PaintHandler)Module1.Invoke.Invoke(0x6b);
            } catch (Exception ex) {
                throw;
            }
            obj(this, graphics);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void SetValue(int value) {
            Level = 1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void Activate() {
            Level = 0;
        }
    }
}
