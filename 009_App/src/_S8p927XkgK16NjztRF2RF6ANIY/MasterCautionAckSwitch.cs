/*
 * Defines an acknowledge switch with its indicator. The Left flag picks the _CP or _FO entity pair
 * and also picks which region of OnImage becomes its sprite. SetValue sets Level to 1 and Activate
 * resets it to 0. Draw hands off to a routine fetched with key 0x6c.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using ObdeTro;

namespace _S8p927XkgK16NjztRF2RF6ANIY {
    internal class MasterCautionAckSwitch : PanelElement {
        private delegate void PaintHandler(MasterCautionAckSwitch p0, Graphics p1);
        private Bitmap bitmap;
        public MasterCautionAckSwitch(int x, int y, bool Left) : base(Left ? new GlobalEntityEnum[] { GlobalEntityEnum.S_MC_ACK_CP, GlobalEntityEnum.I_MC_CP } : new GlobalEntityEnum[] { GlobalEntityEnum.S_MC_ACK_FO, GlobalEntityEnum.I_MC_FO }, new Rectangle(x, y, 0x3d, 0x3f)) {
            hitAreas.Add(bounds);
            // Both sprites start at row 0x127 but differ in size. The left one is 0x44 by 0x47 at
            // x 0x7c, and the right one is 0x43 by 0x60 at x 0xe4.
            if (Left) {
                bitmap = PanelView.OnImage.Clone(new Rectangle(0x7c, 0x127, 0x44, 0x47), PanelView.OnImage.PixelFormat);
            } else {
                bitmap = PanelView.OnImage.Clone(new Rectangle(0xe4, 0x127, 0x43, 0x60), PanelView.OnImage.PixelFormat);
            }
        }
        internal override void Draw(Graphics graphics) {
            PaintHandler obj;
            try {
                obj = (PaintHandler)Module1.Invoke.Invoke(0x6c);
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
