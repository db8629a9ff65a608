/*
 * Implements an invisible stepping switch that turns pointer movement into single increment or
 * decrement messages to the panel client. It does not draw anything and keeps no value of its own,
 * only the pointer delta at which it last sent a step.
 */
namespace Gauges
{
   using ObdeTro;
    using BeldaLor;
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    internal sealed class StepSwitch : SceneElement, CockpitPanelBase.IHitTarget
    {
        private Point center;

        private Size originalBitmapSize;

        private GlobalEntityId controlId;

        private int rememberedVal;

        private int hitSize;

        internal StepSwitch(GlobalEntityEnum controlId, int x, int y, int hitSize, Size imageSize)
        {
            this.center = new Point(x, y);
            this.originalBitmapSize = imageSize;
            this.hitSize = hitSize;
            this.controlId = GlobalEntityId.fromId((int)controlId);
        }

        internal override IEnumerable<CockpitPanelBase.IHitTarget> EnumerateChildren()
        {
            yield return this;
        }

        public void BeginDrag()
        {
        }

        public void EndDrag()
        {
        }

        internal override System.Drawing.Rectangle Bounds
        {
            get
            {
                // Bounds has zero size at the centre; the clickable area comes from
                // GetScaledBounds with hitSize instead.
                return new System.Drawing.Rectangle(this.center, new Size(0, 0));
            }
        }

        public void HandleInput(CockpitPanelBase.PointerArgs args)
        {
            // rememberedVal changes only when a step fires, so small moves add up until the delta
            // is more than 10 away, e.g. 0 → 8 sends nothing, then 15 sends +1 and becomes the new
            // base.
            if (Math.Abs(this.rememberedVal - args.Delta) > 10)
            {
                if (args.Delta < this.rememberedVal)
                {
                    // Sends -1 or 1 instead of a position, so each step fired this way moves the
                    // control by one.
                    DisplayForm.instance.client.UpdatePanelState(this.controlId, -1, false);
                }
                else if (args.Delta > this.rememberedVal)
                {
                    DisplayForm.instance.client.UpdatePanelState(this.controlId, 1, false);
                }
                this.rememberedVal = args.Delta;
            }
        }

        public RectangleF GetScaledBounds(DisplayBase display)
        {
            int width = this.hitSize;
            int height = this.hitSize;
            float x = (float)display.Width / (float)this.originalBitmapSize.Width;
            float y = (float)display.Height / (float)this.originalBitmapSize.Height;
            // Centres a hitSize square on the switch and scales it like the knob, e.g. hitSize 40
            // at scale 0.5 gives a 20-wide area.
            return new RectangleF((float)(this.center.X - width / 2) * x, (float)(this.center.Y - height / 2) * y, x * (float)width, y * (float)height);
        }
    }
}
