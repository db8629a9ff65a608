/*
 * Draws a cockpit panel switch as a text label with an optional knob image, both chosen from two
 * panel-state values read through the shared client. Lit outranks active: red label and lit image
 * when the light state is nonzero or absent, orange label and plain image when the guard state is
 * nonzero or absent, otherwise a gray label with no image. The images, font and format are static,
 * so every instance shares them. TurnOn and TurnOff write 1 or 0 under the switch's own id, while
 * hit testing reports the element itself as its single target.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Gauges
{
    internal sealed class ToggleSwitch : SceneElement, CockpitPanelBase.IHitTarget
    {
        private BeldaLor.GlobalEntityId _id;
        private BeldaLor.GlobalEntityId _lightId;
        private BeldaLor.GlobalEntityId _guardId;
        private Size originalSize;
        private Point location;
        private string m_text;
        private static Bitmap backgroundImage;
        private static Bitmap backgroundImageLit;
        private static Font drawFont;
        private static StringFormat drawFormat;

        internal ToggleSwitch(string text, ObdeTro.GlobalEntityEnum id, ObdeTro.GlobalEntityEnum lightId, ObdeTro.GlobalEntityEnum guardId, int x, int y, Size size)
        {
            this.location = new Point(x, y);
            this._id = BeldaLor.GlobalEntityId.fromId((int)id);
            this._lightId = BeldaLor.GlobalEntityId.fromId((int)lightId);
            this._guardId = BeldaLor.GlobalEntityId.fromId((int)guardId);
            this.m_text = text;
            this.originalSize = size;
            // The shared resources are built only by the first constructed instance; later
            // instances keep their own text, ids and size but reuse these.
            bool flag = ToggleSwitch.backgroundImage == null;
            if (flag)
            {
                ToggleSwitch.backgroundImage = Resources2.knobmap_supermip.Clone(new Rectangle(1169, 341, 95, 97), Resources2.knobmap_supermip.PixelFormat);
                ToggleSwitch.backgroundImageLit = Resources2.knobmap_supermip.Clone(new Rectangle(1421, 341, 95, 97), Resources2.knobmap_supermip.PixelFormat);
                ToggleSwitch.drawFont = new Font(DisplayForm.DisplayFont, 38f, GraphicsUnit.Pixel);
                ToggleSwitch.drawFormat = new StringFormat
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center
                };
            }
        }

        internal override Rectangle Bounds
        {
            get
            {
                // The bounds are a fixed 97x97 square at the location whatever size was passed in;
                // that size only feeds the scaling in GetScaledBounds.
                return new Rectangle(this.location, new Size(97, 97));
            }
        }

        private bool isActive
        {
            get
            {
                int? num = DisplayForm.instance.client.GetPanelState(this._guardId);
                int num2 = 0;
                bool result;
                // A missing state counts as active: for null, GetValueOrDefault gives 0, so the
                // else branch runs and returns true because HasValue is false. Only an explicit 0
                // yields false.
                if (num.GetValueOrDefault() != num2)
                {
                    result = true;
                }
                else
                {
                    bool flag = !num.HasValue;
                    result = flag;
                }
                return result;
            }
        }

        private bool isLit
        {
            get
            {
                // A light id of 0 means the switch has no light, so it is never lit and no state
                // is queried.
                bool flag = this._lightId.GetId() != 0;
                if (flag)
                {
                    int? num = DisplayForm.instance.client.GetPanelState(this._lightId);
                    int num2 = 0;
                    bool flag2 = num.GetValueOrDefault() != num2;
                    if (flag2)
                    {
                        return true;
                    }
                    bool flag3 = !num.HasValue;
                    if (flag3)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        internal override void Paint(Graphics g)
        {
            // The label box is offset 3 and 7 pixels from the location and sized like the knob
            // image, so the centered text sits over the knob area.
            Rectangle layoutRectangle = new Rectangle(this.location.X + 3, this.location.Y + 7, ToggleSwitch.backgroundImage.Width, ToggleSwitch.backgroundImage.Height);
            g.DrawString(this.m_text, ToggleSwitch.drawFont, this.isLit ? Palette.redBrush : (this.isActive ? Palette.orangeBrush : Palette.grayBrush), layoutRectangle, ToggleSwitch.drawFormat);
            Bitmap image = null;
            bool flag = this.isLit;
            if (flag)
            {
                image = ToggleSwitch.backgroundImageLit;
            }
            else
            {
                bool flag2 = this.isActive;
                if (flag2)
                {
                    image = ToggleSwitch.backgroundImage;
                }
            }
            // When the switch is neither lit nor active, only the gray label is drawn.
            bool flag3 = image != null;
            if (flag3)
            {
                g.DrawImage(image, this.location);
            }
        }

        internal override IEnumerable<BeldaLor.GlobalEntityId> EnumerateEntityIds()
        {
            // The light id is reported only when nonzero, the guard id always; the switch's own
            // id, which TurnOn and TurnOff write, is not listed.
            bool lightCondition = this._lightId.GetId() != 0;
            if (lightCondition)
            {
                yield return this._lightId;
            }
            yield return this._guardId;
            yield break;
        }

        public void TurnOn()
        {
            DisplayForm.instance.client.UpdatePanelState(this._id, 1, false);
        }

        public void TurnOff()
        {
            DisplayForm.instance.client.UpdatePanelState(this._id, 0, false);
        }

        internal override IEnumerable<CockpitPanelBase.IHitTarget> EnumerateChildren()
        {
            yield return this;
            yield break;
        }

        public RectangleF GetScaledBounds(DisplayBase display)
        {
            // Scale factors map the original layout onto the display, e.g. a 1024-wide display
            // over an original width 512 gives 2, so X 100 becomes 200. The size uses the 95x97
            // image, not the 97x97 Bounds.
            float num = (float)display.Width / (float)this.originalSize.Width;
            float num2 = (float)display.Height / (float)this.originalSize.Height;
            return new RectangleF((float)this.location.X * num, (float)this.location.Y * num2, num * (float)ToggleSwitch.backgroundImage.Width, num2 * (float)ToggleSwitch.backgroundImage.Height);
        }

        public void HandleInput(CockpitPanelBase.PointerArgs args)
        {
        }
    }
}
