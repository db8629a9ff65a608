/*
 * Implements a rotary knob that shows a 0–255 control value as a rotation between two angles and
 * lets the user drag it to a new value. The knob reads its value from the panel client through
 * DisplayForm.instance, except while grabbed, when it uses its own mouseValue. Callers must call
 * BeginDrag first, then HandleInput for each pointer move, then EndDrag. This order keeps drag
 * movement relative to the value captured at grab time, and the setter clamps each new value and
 * sends it to the client.
 */
namespace Gauges
{
   using ObdeTro;
    using BeldaLor;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    internal sealed class RotaryKnob : SceneElement, CockpitPanelBase.IHitTarget
    {
        /// <summary>
        /// Shared across all knobs and cut from the sprite sheet once, when the first knob is
        /// constructed; each instance only points at one of them.
        /// </summary>
        private static Bitmap GREEN;

        private static Bitmap ORANGE;

        private Bitmap bitmap;

        private Size originalBitmapSize;

        private Point center;

        private float minAngleDeg;

        private float maxAngleDeg;

        private GlobalEntityId controlId;

        private bool grabbed;

        private int mouseDownOffset;

        private float mouseValue;

        private int rememberedVal;

        internal RotaryKnob(
            int x,
            int y,
            float minAngleDeg,
            float maxAngleDeg,
            int mouseDownOffset,
            bool greenKnob,
            Size imageSize)
            : this(default(GlobalEntityEnum), x, y, minAngleDeg, maxAngleDeg, mouseDownOffset, greenKnob, imageSize)
        {
        }

        internal RotaryKnob(
            GlobalEntityEnum controlId,
            int x,
            int y,
            float minAngleDeg,
            float maxAngleDeg,
            int mouseDownOffset,
            bool greenKnob,
            Size imageSize)
        {
            if (GREEN == null)
            {
                // Both images are 140x140, which matches the fixed half-size of 70 used in Bounds.
                GREEN = Resources2.knobmap_supermip.Clone(new System.Drawing.Rectangle(1443, 107, 140, 140), Resources2.knobmap_supermip.PixelFormat);
                ORANGE = Resources2.knobmap_supermip.Clone(new System.Drawing.Rectangle(1279, 105, 140, 140), Resources2.knobmap_supermip.PixelFormat);
            }
            this.center = new Point(x, y);
            this.originalBitmapSize = imageSize;
            if (greenKnob)
            {
                this.bitmap = GREEN;
            }
            else
            {
                this.bitmap = ORANGE;
            }
            this.minAngleDeg = minAngleDeg;
            this.maxAngleDeg = maxAngleDeg;
            // Through the first constructor the id is default(GlobalEntityEnum), which makes the
            // knob unbound (id 0), so it never reads from or writes to the client.
            this.controlId = GlobalEntityId.fromId((int)controlId);
            this.mouseDownOffset = mouseDownOffset;
        }

        private bool IsUnbound
        {
            get
            {
                return this.controlId.GetId() == 0;
            }
        }

        private float Value
        {
            get
            {
                // While dragging, the client value is ignored so a slow round trip cannot pull the
                // knob back under the pointer; a missing client value reads as 0.
                if ((!this.grabbed) && (!this.IsUnbound))
                {
                    int? entityValue = DisplayForm.instance.client.GetPanelState(this.controlId);
                    return entityValue.HasValue ? entityValue.GetValueOrDefault() : 0;
                }
                return this.mouseValue;
            }
            set
            {
                // Clamps to 0..255 before sending, e.g. a drag result of 610 is stored and sent as
                // 255.
                if (value < 0f)
                {
                    this.mouseValue = 0f;
                }
                else
                {
                    if (value > 255f)
                    {
                        this.mouseValue = 255f;
                    }
                    else
                    {
                        this.mouseValue = value;
                    }
                }
                if (!this.IsUnbound)
                {
                    DisplayForm.instance.client.UpdatePanelState(this.controlId, (int)Math.Round((double)this.mouseValue), true);
                }
            }
        }

        internal override System.Drawing.Rectangle Bounds
        {
            get
            {
                return new System.Drawing.Rectangle(center.X - 70, center.Y - 70, 140, 140);
            }
        }

        private float AngleDeg
        {
            get
            {
                // Maps 0..255 linearly onto the angle range: with min -135 and max 135, a value of
                // 0 gives -135, 255 gives 135 and 127.5 gives 0.
                return this.Value / 255f * (this.maxAngleDeg - this.minAngleDeg) + this.minAngleDeg;
            }
        }

        internal override void Paint(System.Drawing.Graphics graphics)
        {
            // The translate and rotate transforms are undone at the end so they do not carry over
            // to whatever is painted next on the same Graphics.
            GraphicsState graphicsState = graphics.Save();
            graphics.TranslateTransform((float)this.center.X, (float)this.center.Y);
            if (bitmap == ORANGE)
            {
                // The orange knob turns its whole image, while the green knob keeps its image
                // still and turns only a gray pointer line, 35 px long, from the centre.
                graphics.RotateTransform(this.AngleDeg);
                PointF destPoint = new PointF(-this.bitmap.Width / 2, -this.bitmap.Height / 2);
                graphics.DrawImage(this.bitmap, destPoint);
            }
            else
            {
                PointF destPoint = new PointF(-this.bitmap.Width / 2, -this.bitmap.Height / 2);
                graphics.DrawImage(this.bitmap, destPoint);
                graphics.RotateTransform(this.AngleDeg);
                using (Pen pen = new Pen(Color.Gray, 4))
                {
                    pen.StartCap = LineCap.Round;
                    graphics.DrawLine(pen, 0, 0, 0, -35);
                }
            }
            graphics.Restore(graphicsState);
        }

        public void BeginDrag()
        {
            // Captures the current value as the base for relative drag deltas; setting grabbed
            // after reading Value means that read still comes from the client.
            mouseValue = rememberedVal = (int)Math.Round(this.Value);
            this.grabbed = true;
        }

        public void EndDrag()
        {
            this.grabbed = false;
        }

        internal override IEnumerable<GlobalEntityId> EnumerateEntityIds()
        {
            yield return this.controlId;
        }

        public RectangleF GetScaledBounds(DisplayBase display)
        {
            // Maps panel-space coordinates to display pixels, e.g. display width 800 over image
            // width 1600 gives 0.5, so a knob centred at x 400 starts at (400-70)*0.5 = 165 and is
            // 70 wide.
            float scaleX = (float)display.Width / (float)this.originalBitmapSize.Width;
            float scaleY = (float)display.Height / (float)this.originalBitmapSize.Height;
            return new RectangleF((float)(center.X - this.bitmap.Width / 2) * scaleX, (float)(center.Y - this.bitmap.Height / 2) * scaleY, scaleX * this.bitmap.Width, scaleY * this.bitmap.Height);
        }

        internal override IEnumerable<CockpitPanelBase.IHitTarget> EnumerateChildren()
        {
            yield return this;
        }

        public void HandleInput(CockpitPanelBase.PointerArgs args)
        {
            // The pointer delta is scaled so that a movement of mouseDownOffset adds a full 255,
            // e.g. base 100, delta 50 and offset 200 give 100+63.75, which rounds to 164.
            this.Value = (int)Math.Round(rememberedVal + (255d * ((double)args.Delta / (double)mouseDownOffset)));
            args.ActiveEntityId = this.controlId;
        }
    }
}
