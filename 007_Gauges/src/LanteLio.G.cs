using System.Drawing;
using ObdeTro;

namespace Gauges
{
    sealed class LabeledRotaryKnob : RotaryKnob2
    {
        private static Bitmap bigKnobImage;
        private static Bitmap overlayImage;

        internal LabeledRotaryKnob(int centerX, int centerY, Size knobSize, GlobalEntityEnum entity, params float[] positions) : base(centerX, centerY, knobSize, entity, positions)
        {
            if (overlayImage == null)
            {
                overlayImage = Resources2.knobmap_supermip.Clone(
                    new Rectangle(1460, 122, 117, 130), Resources2.knobmap_supermip.PixelFormat);
            }
        }

        internal override Bitmap KnobImage
        {
            get
            {
                if (bigKnobImage == null)
                {
                    bigKnobImage = Resources2.knobmap_supermip.Clone(
                        new Rectangle(1290, 116, 120, 120), Resources2.knobmap_supermip.PixelFormat);
                }
                return bigKnobImage;
            }
        }

        internal override void Paint(System.Drawing.Graphics g)
        {
            base.Paint(g);
            g.DrawImage(overlayImage, centerX - 53, centerY - 55);
        }

        public override void HandleInput(CockpitPanelBase.PointerArgs args)
        {
            base.HandleInput(args);
        }
    }
}
