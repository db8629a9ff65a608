/*
 * Shows a heading by drawing a 640 px window from a wide compass-card strip and then a fixed
 * overlay on top. ApplyRemoteData passes remote data to an interpolator, and
 * PullInterpolatedValues copies its current value into Heading. Heading requests a redraw only
 * when the value changes at two-decimal precision. OnPaint turns the heading into the window's
 * horizontal offset on the card.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using BeldaLor;
using ObdeTro;

namespace Gauges
{
    internal sealed class StandbyCompass : CockpitPanelBase
    {
        private double heading;
        private Bitmap overlayImage;
        private Bitmap cardImage;
        private Interpolator headingInterpolator = new Interpolator("heading", 0, 90d, true);

        public StandbyCompass()
        {
            DoubleBuffered = true;
            var pixelFormat = Resources2.standby_compas.PixelFormat;
            overlayImage = Resources2.standby_compas.Clone(new Rectangle(2039, 0, 640, 640), pixelFormat);
            cardImage = Resources2.standby_compas.Clone(new Rectangle(   0, 0, 2024, 640), pixelFormat);
        }

        public double Heading
        {
            get
            {
                return heading;
            }
            set
            {
                // Values are compared after rounding to two decimals, so very small interpolation
                // steps do not cause repaints.
                if (Math.Round(heading, 2) == Math.Round(value, 2)) return;
                heading = value;
                needsRedraw = true;
            }
        }

        internal override void ApplyRemoteData
        (
            ObdeTro.RemoteData data,
            EFIS[] efis,
            RouteData route,
            TCASData tcas
        )
        {
            headingInterpolator.feed(data);
        }

        internal override void PullInterpolatedValues()
        {
            Heading = headingInterpolator.value;
        }

        internal override DisplayContainer.PanelFlags GetPanelKind()
        {
            return DisplayContainer.PanelFlags.Displayed;
        }

        /// <summary>
        /// The offset moves 399 px for every 90 degrees. Headings up to 90 move left from 505, so 0
        /// gives 505 and 45 gives 305.5. Higher headings are measured back from 360, so 270 gives
        /// 904.
        /// </summary>
        private float GetCardOffset(double heading)
        {
            if (heading <= 90) return 505f - (float)(heading * 399 / 90);
            return 505f + (float)((360 - heading) * 399 / 90);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The source rectangle is a float, so fractional offsets from the interpolated heading
            // are used as they are.
            g.DrawImage(cardImage, ClientRectangle, new RectangleF(GetCardOffset(Heading), 0, 640, 640), GraphicsUnit.Pixel);
            g.DrawImage(overlayImage, ClientRectangle, new Rectangle(0, 0, 640, 640), GraphicsUnit.Pixel);
            base.OnPaint(e);
        }
    }
}
