/*
 * Defines a gear element for S_MIP_GEAR. Both SetValue and Draw forward to routines fetched by
 * numeric key, 0x6d for value updates and 110 for painting, and pass this instance along. Unlike
 * the switch classes, SetValue hands the value on instead of setting Level.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using ObdeTro;

namespace _S8p927XkgK16NjztRF2RF6ANIY {
    internal class MipGearIndicator : PanelElement {
        private delegate void UpdateHandler(MipGearIndicator p0, int p1);
        private delegate void PaintHandler(MipGearIndicator p0, Graphics p1);
        private Bitmap bitmap;
        public MipGearIndicator(int x, int y) : base(GlobalEntityEnum.S_MIP_GEAR, new Rectangle(x, y, 0x24, 0x42)) {
            bitmap = PanelView.OnImage.Clone(new Rectangle(0x17a, 0x13a, 0x4d, 0x2b), PanelView.OnImage.PixelFormat);
            // The hit area is a 0x42-pixel square centered on (x, y), offset 0x21 up and left. For
            // x=100, y=100 it spans 67 to 133 on both axes.
            hitAreas.Add(new Rectangle(x - 0x21, y - 0x21, 0x42, 0x42));
        }
        internal override void SetValue(int value) {
            UpdateHandler obj;
            try {
                obj = (UpdateHandler)Module1.Invoke.Invoke(0x6d);
            } catch (Exception ex) {
                throw;
            }
            obj(this, value);
        }
        internal override void Draw(Graphics graphics) {
            PaintHandler obj;
            try {
                obj = (PaintHandler)Module1.Invoke.Invoke(110);
            } catch (Exception ex) {
                throw;
            }
            obj(this, graphics);
        }
    }
}
