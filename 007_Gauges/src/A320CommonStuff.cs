/*
 * Defines overlay controls for the cockpit panel that each show a cropped piece of the shared knob
 * sprite sheet at a fixed spot. PanelControl asks the display client for its primary entity's
 * state to decide whether to draw, writes 1 or 0 to a secondary entity from TurnOn and TurnOff,
 * and maps its position from the panel's original pixel size to a display box. CompactKnobPanel
 * keeps that behaviour with a smaller crop and other ids. SideStripPanel is a RotaryKnob2 whose
 * Angle sets the vertical position of a tall strip image.
 */
using System.Collections.Generic;

using System.Drawing;
using ObdeTro;
using BeldaLor;

namespace Gauges
{
    internal class PanelControl : SceneElement, CockpitPanelBase.IHitTarget
    {
        /// <summary>
        /// Cropped on the first construction and then shared by every instance; CompactKnobPanel
        /// declares its own field of the same name, so the two crops never overwrite each other.
        /// </summary>
        static Bitmap knobmap;
        private Size originalSize;
        protected Point Location;
        protected bool UseAlternateIds;

        internal PanelControl(int x, int y, Size originalsize, bool useAlternateIds)
        {
            Location = new Point(x, y);
            this.originalSize = originalsize;
            this.UseAlternateIds = useAlternateIds;
            if (knobmap == null)
                knobmap = Resources2.knobmap_supermip.Clone(new Rectangle(1319, 627, 196,196), Resources2.knobmap_supermip.PixelFormat);
        }
        /// <summary>
        /// Subclasses override this to supply their own crop; Paint and GetScaledBounds both use
        /// it, so the scaled size follows the image rather than Bounds.
        /// </summary>
        virtual protected Bitmap PanelImage { get { return knobmap; } }

        /// <summary>
        /// The flag picks one of two id pairs; subclasses override both properties together so the
        /// pair stays consistent.
        /// </summary>
        virtual protected GlobalEntityId PrimaryEntityId { get { return GlobalEntityId.fromId(UseAlternateIds ? 11 : 12); } }
        virtual protected GlobalEntityId SecondaryEntityId { get { return GlobalEntityId.fromId(UseAlternateIds ? 48 : 49); } }

        internal override Rectangle Bounds { get { return new Rectangle(Location, new Size(196, 196)); } }

        internal override IEnumerable<GlobalEntityId> EnumerateEntityIds()
        {
            yield return this.PrimaryEntityId;
        }


        internal override void Paint(Graphics g)
        {

            int? p;
            p = DisplayForm.instance.client.GetPanelState(PrimaryEntityId);
            // A null state also compares unequal to zero, so the image is drawn unless the client
            // reports exactly 0.
            if (p != 0)
                g.DrawImage(PanelImage, Location);
        }

        public void TurnOn()
        {
            DisplayForm.instance.client.UpdatePanelState(SecondaryEntityId, 1, false);
        }
        public void TurnOff()
        {
            DisplayForm.instance.client.UpdatePanelState(SecondaryEntityId, 0, false);
        }
        public void HandleInput(CockpitPanelBase.PointerArgs sender)
        {
        }

        internal override IEnumerable<CockpitPanelBase.IHitTarget> EnumerateChildren()
        {
            // For hit testing the control reports itself as its only child.
            yield return this;
        }

        public RectangleF GetScaledBounds(DisplayBase box2)
        {
            // Width and height scale separately: for an original size of 4000x2000 and a 1000x500
            // box both ratios are 0.25, so a control at (1950, 40) maps to (487.5, 10) with a
            // 49x49 image.
            float Eratio = (float)box2.Width / (float)this.originalSize.Width;
            float ratio = (float)box2.Height / (float)this.originalSize.Height;
            return new RectangleF(Location.X * Eratio, Location.Y * ratio, Eratio * PanelImage.Width, ratio * PanelImage.Height);
        }


    }
    internal sealed class CompactKnobPanel : PanelControl
    {
        static Bitmap knobmap;
        internal CompactKnobPanel(int x, int y, Size originalsize, bool useAlternateIds) : base(x, y, originalsize, useAlternateIds)
        {
            // The base constructor has already cropped the 196-pixel image; this is the 184-pixel
            // crop that PanelImage returns for this class.
            if (knobmap == null)
                knobmap = Resources2.knobmap_supermip.Clone(new Rectangle(1053, 633, 184, 184), Resources2.knobmap_supermip.PixelFormat);
        }
        override protected Bitmap PanelImage { get { return knobmap; } }

        protected override GlobalEntityId PrimaryEntityId { get { return GlobalEntityId.fromId(UseAlternateIds ? 13 : 14); } }
        protected override GlobalEntityId SecondaryEntityId { get { return GlobalEntityId.fromId(UseAlternateIds ? 46 : 47); } }
        internal override Rectangle Bounds { get { return new Rectangle(Location, new Size(184, 184)); } }
    }
    internal sealed class SideStripPanel : RotaryKnob2
    {
        static Bitmap stripImage;
        internal SideStripPanel(int x, int y, Size originalsize) : base(x, y, originalsize, GlobalEntityEnum.TCArms_AOA_ANGLE_C, true, new float[] { 870f, 1220f, 620f }) {
            dragSensitivity = 200;
            if (stripImage == null)
                stripImage = Resources2.knobmap_supermip.Clone(new Rectangle(60, 60, 394, 540), Resources2.knobmap_supermip.PixelFormat);
        }

        internal override void Paint(Graphics g)
        {
            // Angle from the knob base is used as the y coordinate, so a change of angle slides
            // the strip vertically at a fixed x of 2820.
            g.DrawImage(stripImage, 2820, Angle);
        }
        internal override Rectangle Bounds
        {
            get
            {
                return new Rectangle(2820, 638, 380, 1200);
            }
        }

        public override RectangleF GetScaledBounds(DisplayBase box2)
        {
            float y = Angle;
            // Scales against knobSize rather than originalSize and uses a fixed 360x400 footprint
            // placed at the current Angle.
            float Eratio = (float)box2.Width / (float)this.knobSize.Width;
            float ratio = (float)box2.Height / (float)this.knobSize.Height;
            return new RectangleF(2820 * Eratio, y * ratio, Eratio * 360, ratio * 400);
        }

    }
}
