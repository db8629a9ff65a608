/*
 * Draws a dial gauge with a rotating compass card, two bearing needles, failure flags and two
 * four-wheel digit drums, all cut from one sprite sheet. ApplyRemoteData reads named arrays from
 * the remote data, decides which flags are raised and only feeds target values into interpolators.
 * PullInterpolatedValues then copies the smoothed values into properties whose setters set
 * needsRedraw only on a real change. OnPaint composes everything in an off-screen buffer and
 * scales it into the control. The nested DigitDrum turns a number into wheel angles and draws each
 * wheel as a window onto a vertical digit strip.
 */
using System;
using System.Windows.Forms;
using BeldaLor;
using ObdeTro;
using System.Drawing;
using System.Drawing.Imaging;

namespace Gauges
{
    /// <summary>
    /// Every setter returns early when the value is unchanged, so repeated identical samples never
    /// ask for a redraw.
    /// </summary>
    internal class RmiIndicator : PoweredGaugeBase
    {
        /// <summary>
        /// Needle angles are in the compass card's frame: OnPaint applies them on top of the card's
        /// -HeadingAngle rotation, so a needle's screen angle is its angle minus HeadingAngle.
        /// </summary>
        private double needle1Angle;
        private double needle2Angle;
        /// <summary>
        /// Selects which rmiSwitches entries drive this instance: 0 and 1 when true, 2 and 3 when
        /// false.
        /// </summary>
        private bool captain;
        private bool nav1Switch;
        private bool nav2Switch;
        private DigitDrum nav1Drum;
        private DigitDrum nav2Drum;
        /// <summary>
        /// Composition surface cloned from the sheet, so it is 505 by 585 pixels in the sheet's
        /// pixel format; Clear wipes it on each paint.
        /// </summary>
        private Bitmap buffer;
        private Bitmap dialBackground;
        private Bitmap bezel;
        private Bitmap digitStrip;
        private Bitmap lastDigitStrip;
        private Bitmap compassCard;
        private Bitmap needle1Image;
        private Bitmap needle2Image;
        private Bitmap nav1FlagImage;
        private Bitmap nav2FlagImage;
        private Bitmap headingFlagImage;
        private Bitmap overlay;
        private Bitmap centerCap;
        private double headingAngle;
        /// <summary>
        /// Smoothing stage: ApplyRemoteData feeds targets and PullInterpolatedValues reads value
        /// back into the angle properties.
        /// </summary>
        private BeldaLor.Interpolator headingInterpolator = new BeldaLor.Interpolator(90d, true);
        private BeldaLor.Interpolator[] needleInterpolators = new BeldaLor.Interpolator[] { new BeldaLor.Interpolator(90d, true), new BeldaLor.Interpolator(90d, true) };
        /// <summary>
        /// When true, OnPaint draws that channel's flag image and ApplyRemoteData drives the needle
        /// to a fixed screen angle.
        /// </summary>
        private bool needle1Visible = true;
        private bool needle2Visible = true;
        /// <summary>
        /// Starts true, so the heading flag shows until data says otherwise.
        /// </summary>
        private bool headingFailed = true;

        /// <summary>
        /// All crops share the sheet's pixel format, and both drums share the same two strip
        /// bitmaps, which DigitDrum only reads.
        /// </summary>
        public RmiIndicator(bool captain) {

            DoubleBuffered = true;

            this.captain = captain;

            var pixelFormat = Resources2.RDMI_graphics.PixelFormat;

            dialBackground = Resources2.RDMI_graphics.Clone(
                new Rectangle(0, 0, 381, 381), pixelFormat);
            bezel = Resources2.RDMI_graphics.Clone(
                new Rectangle(383 - 26, 454 - 27, 485, 585), pixelFormat);
            digitStrip = Resources2.RDMI_graphics.Clone(
                new Rectangle(1018, 100, 43, 646 - 100), pixelFormat);
            lastDigitStrip = Resources2.RDMI_graphics.Clone(
                new Rectangle(1060, 100, 43, 646 - 100), pixelFormat);
            compassCard = Resources2.RDMI_graphics.Clone(
                new Rectangle(400, 0, 386, 771 - 386 + 1), pixelFormat);
            needle1Image = Resources2.RDMI_graphics.Clone(
                new Rectangle(837, 32, 889 - 837, 310 - 32), pixelFormat);
            needle2Image = Resources2.RDMI_graphics.Clone(
                new Rectangle(903, 32, 955 - 903, 310 - 32), pixelFormat);

            nav1FlagImage = Resources2.RDMI_graphics.Clone(
                new Rectangle(23, 403, 88 - 23 + 1, 650 - 403 + 1), pixelFormat);
            nav2FlagImage = Resources2.RDMI_graphics.Clone(
                new Rectangle(117, 403, 182 - 117 + 1, 650 - 403 + 1), pixelFormat);
            headingFlagImage = Resources2.RDMI_graphics.Clone(
                new Rectangle(10, 664, 238 - 10 + 1, 745 - 664 + 1), pixelFormat);

            overlay = Resources2.RDMI_graphics.Clone(
                new Rectangle(345, 1074, 849 - 345 + 1, 585), pixelFormat);

            buffer = Resources2.RDMI_graphics.Clone(
                new Rectangle(0, 0, 505, 585), pixelFormat);

            // Taken from a second sheet; 55 by 55 drawn at (222, 304) centres it on the dial pivot
            // at (249, 331).
            centerCap = 
                Resources2.VorAdf.Clone(new Rectangle(895-3, 589, 55, 55), pixelFormat);

            nav1Drum = new DigitDrum(digitStrip, lastDigitStrip);
            nav2Drum = new DigitDrum(digitStrip, lastDigitStrip);

        }

        public bool Needle1Visible
        {
            get { return needle1Visible; }
            set
            {
                if (value == needle1Visible) return;
                needle1Visible = value;
                needsRedraw = true;
            }
        }

        public bool Needle2Visible
        {
            get { return needle2Visible; }
            set
            {
                if (value == needle2Visible) return;
                needle2Visible = value;
                needsRedraw = true;
            }
        }

        public bool HeadingFailed
        {
            get { return headingFailed; }
            set
            {
                if (value == headingFailed) return;
                headingFailed = value;
                needsRedraw = true;
            }
        }

        public bool Nav1Switch
        {
            get { return nav1Switch; }
            set
            {
                if (value == nav1Switch) return;
                nav1Switch = value;
                needsRedraw = true;
            }
        }

        public bool Nav2Switch
        {
            get { return nav2Switch; }
            set
            {
                if (value == nav2Switch) return;
                nav2Switch = value;
                needsRedraw = true;
            }
        }

        public double Needle1Angle
        {
            get { return needle1Angle; }
            set
            {
                // Comparing at two decimals drops tiny changes: after 12.341 is stored, 12.344
                // rounds to the same 12.34 and is ignored.
                if (Math.Round(value, 2) == Math.Round(needle1Angle, 2))
                    return;
                needle1Angle = value;
                needsRedraw = true;
            }
        }

        public double Needle2Angle
        {
            get { return needle2Angle; }
            set
            {
                if (Math.Round(value, 2) == Math.Round(needle2Angle, 2))
                    return;
                needle2Angle = value;
                needsRedraw = true;
            }
        }

        public double HeadingAngle
        {
            get { return headingAngle; }
            set
            {
                if (Math.Round(value, 2) == Math.Round(headingAngle, 2))
                    return;
                headingAngle = value;
                needsRedraw = true;
            }
        }

        /// <summary>
        /// When si_data is null all three flags are raised, the needle interpolators are left on
        /// their last targets and both drums are reset.
        /// </summary>
        internal override void ApplyRemoteData(ObdeTro.RemoteData si_data, ObdeTro.EFIS[] ss_data, ObdeTro.RouteData sr_data,
                BeldaLor.TCASData st_data)
        {
            // Validity starts false, so any path that does not confirm status index 1, or that
            // turns the switch off, ends with the drum reset.
            bool nav1DataIsValid=false, nav2DataIsValid=false;

            if (si_data != null) {

                var nav1status = si_data.getBoolArray("nav1status");
                var nav2status = si_data.getBoolArray("nav2status");
                var nav1data = si_data.getDoubleArray("nav1data");
                var nav2data = si_data.getDoubleArray("nav2data");
                // Status index 1 gates the value at data index 4 that the drum displays.
                if (nav1status[1]) {
                    nav1Drum.SetDigits(nav1data[4]);
                    nav1DataIsValid = true;
                }
                if (nav2status[1]) {
                    nav2Drum.SetDigits(nav2data[4]);
                    nav2DataIsValid = true;
                }

                var navxstatus =
                    si_data.getBoolArray("nav1status");
                var navystatus =
                    si_data.getBoolArray("nav2status");
                var rmiSwitches = si_data.getBoolArray("rmiSwitches");
                Nav1Switch = rmiSwitches[captain ? 0 : 2];

                Nav2Switch = rmiSwitches[captain ? 1 : 3];

                var irs = si_data.getDoubleArray("irsState");
                var heading = si_data.getDouble("heading") as double?;
                // Heading is valid only when the value-4 bit of irs[0] is set: 6 & 4 = 4 keeps it,
                // 3 & 4 = 0 raises the flag and forces the heading to 0.
                HeadingFailed = ((int)irs[0] & 4) == 0;
                if (HeadingFailed)
                    heading = 0;
                // A null heading is treated as 0.
                var h = heading == null ? 0 : heading.Value;
                headingInterpolator.feed(h);
                if (Nav1Switch) {
                    // With the switch on, the flag is raised if the status array is missing, index
                    // 0 is false or index 2 is true.
                    Needle1Visible = navxstatus == null || ! navxstatus[0] || navxstatus[2];
                    // A flagged needle is fed h + 90, which OnPaint's -h card rotation turns into
                    // a fixed 90 degrees on screen: h = 30 feeds 120, drawn at -30 + 120 = 90.
                    if (!Needle1Visible)
                        needleInterpolators[0].feed(nav1data[2]-180);
                    else
                        needleInterpolators[0].feed(h + 90);

                } else {
                    // With the switch off, the drum is reset even when its data was valid.
                    nav1DataIsValid = false;

                    Needle1Visible = navxstatus == null || ! navxstatus[6];
                    // Here the flag depends only on status index 6; adding h puts nav1data[3] into
                    // the card frame, so h = 30 and nav1data[3] = 45 feed 75, drawn at -30 + 75 =
                    // 45.
                    if (!Needle1Visible)
                        needleInterpolators[0].feed(nav1data[3] + h);
                    else
                        needleInterpolators[0].feed(h + 90);
                }

                // Mirrors the first channel using nav2 data and navystatus.
                if (Nav2Switch) {

                    Needle2Visible = navystatus == null || !navystatus[0] || navystatus[2];
                    if (!Needle2Visible)
                        needleInterpolators[1].feed(nav2data[2]-180);
                    else
                        needleInterpolators[1].feed(h + 90);

                } else {

                    nav2DataIsValid = false;

                    Needle2Visible = navystatus == null || !navystatus[6];
                    if (!Needle2Visible)
                        needleInterpolators[1].feed(nav2data[3] + h);
                    else
                        needleInterpolators[1].feed(h + 90);
                }
            } else {
                // The chained assignment sets HeadingFailed and Needle2Visible true, then
                // Needle1Visible copies HeadingFailed.
                Needle2Visible = HeadingFailed = true;
                Needle1Visible = HeadingFailed;
            }

            if (!nav1DataIsValid)
                nav1Drum.ResetDigits();
            if (!nav2DataIsValid)
                nav2Drum.ResetDigits();
        }

        /// <summary>
        /// The drums report their own changes; the angle properties set needsRedraw themselves when
        /// the rounded value moves.
        /// </summary>
        internal override void PullInterpolatedValues() {
            if (nav1Drum.RefreshDigits())
                needsRedraw = true;
            if (nav2Drum.RefreshDigits())
                needsRedraw = true;

            HeadingAngle = headingInterpolator.value;
            Needle1Angle = needleInterpolators[0].value;
            Needle2Angle = needleInterpolators[1].value;
        }

        internal override DisplayContainer.PanelFlags GetPanelKind()
        {
            return DisplayContainer.PanelFlags.Continuous;
        }

        /// <summary>
        /// Paint order is the stacking order: background, drums, card and needles, cap, flags, then
        /// bezel and overlay on top of everything.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            using (Graphics g = Graphics.FromImage(buffer))
            {
                g.Clear(Color.Black);
                g.DrawImage(dialBackground, 72, 160);
                nav1Drum.DrawAllWheels(g, 65);
                nav2Drum.DrawAllWheels(g, 265);

                // Pivot of the dial; the 386-pixel card drawn at -193 and the 52 by 278 needles
                // drawn at (-26, -139) are centred on it.
                g.TranslateTransform(249, 331);
                g.RotateTransform((float)-HeadingAngle);
                g.DrawImage(compassCard, -193, -193);
                // Rotations accumulate: -Heading then +Needle2 gives Needle2 - Heading on screen,
                // and adding Needle1 - Needle2 gives Needle1 - Heading without resetting.
                g.RotateTransform((float)Needle2Angle);
                g.DrawImage(needle2Image, -26, -139);
                g.RotateTransform((float)(Needle1Angle - Needle2Angle));
                g.DrawImage(needle1Image, -26, -139);
                // Cleared so the cap, flags, bezel and overlay are drawn upright.
                g.ResetTransform();

                g.DrawImage(centerCap, 222, 304);

                if (Needle1Visible)
                    g.DrawImage(nav1FlagImage, 100, 275);

                if (Needle2Visible)
                    g.DrawImage(nav2FlagImage, 337, 275);

                if (HeadingFailed)
                    g.DrawImage(headingFlagImage, 190, 140);
                
                g.DrawImage(bezel, 10, 0);
                g.DrawImage(overlay, 0, 0);
            }

            // Only the left 485 pixels of the 505-pixel buffer are copied, scaled to fill the
            // client area.
            e.Graphics.DrawImage(buffer,
                this.ClientRectangle, new Rectangle(0, 0, 485, 585), GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Four wheels, each with its own interpolator over an angle; the strip maps angle to a
        /// pixel offset linearly, eleven slots per turn.
        /// </summary>
        private sealed class DigitDrum
        {
            /// <summary>
            /// Index 3 is the rightmost wheel, which is drawn from lastDigitStrip.
            /// </summary>
            private BeldaLor.Interpolator[] interpolators = new BeldaLor.Interpolator[] { new BeldaLor.Interpolator(800d, true), new BeldaLor.Interpolator(800d, true), new BeldaLor.Interpolator(800d, true), new BeldaLor.Interpolator(800d, true) };

            /// <summary>
            /// Holds each wheel's angle in degrees rounded to 0.1, not digit values.
            /// </summary>
            private double[] digits=new double[]{0,0,0,0};
            
            private Bitmap digitStrip;
            private Bitmap lastDigitStrip;

            internal DigitDrum(Bitmap digitStrip, Bitmap lastDigitStrip)
            {
                this.digitStrip = digitStrip;
                this.lastDigitStrip = lastDigitStrip;

                for (int i = 0; i < interpolators.Length; i++) {
                    interpolators[i].inhibitJump = true;
                    interpolators[i].targetSamples = 10;
                }

            }

            /// <summary>
            /// Digit d sits at slot d + 1 of eleven, leaving angle 0 for the reset position: 0 maps
            /// to 32.73 degrees and 9 to 327.27.
            /// </summary>
            private float DigitToAngle(int digit)
            {
                return (digit + 1) * 360.0f / 11.0f;
            }

            /// <summary>
            /// With the 546-pixel strip one slot is about 49.6 pixels, so digit 0 starts near row
            /// 49.6.
            /// </summary>
            private float AngleToOffset(float angle)
            {
                return digitStrip.Height * angle / 360.0f;
            }

            /// <summary>
            /// Shows a 43 by 64 window at y 70, wheels spaced 43 pixels apart from x, reading the
            /// strip from ceil(dy).
            /// </summary>
            internal void DrawDigitWheel(Graphics g, float x, int digitIndex) {
                float mx = digitIndex * 43 + x;
                float dy = AngleToOffset((float)digits[digitIndex]);

                g.DrawImage(digitIndex == 3 ? lastDigitStrip : digitStrip,
                    new RectangleF(mx, 70, 43, 64),
                    new RectangleF(0, (float)Math.Ceiling(dy), 43, 64),
                     GraphicsUnit.Pixel);
                // When the window runs past the strip end, a second draw fills its bottom with the
                // strip's top: dy = 520 gives df = 64 - 26 + 1 = 39, drawn at y 95 from source
                // rows 0 to 39.
                if (dy > digitStrip.Height - 64) {
                    float df = 64 - (digitStrip.Height - dy) + 1;
                    g.DrawImage(digitIndex == 3 ? lastDigitStrip : digitStrip,
                        new RectangleF(mx, 70+64-df , 43, df ),
                        new RectangleF(0, 0, 43, df),
                         GraphicsUnit.Pixel);

                }
            }

            internal void DrawAllWheels(Graphics g, float x)
            {
                for (int i = 0; i < interpolators.Length; i++)
                {
                    DrawDigitWheel(g, x, i);
                }
            }

            /// <summary>
            /// Returns true if any wheel's rounded angle changed by at least 0.1 degree.
            /// </summary>
            internal bool RefreshDigits()
            {
                bool changed = false;
                for (int i = 0; i < interpolators.Length; i++) {
                    var new_value = Math.Round(interpolators[i].value, 1);
                    if (digits[i] != new_value) {
                        digits[i] = new_value;
                        changed = true;
                    }
                }
                return changed;
            }

            /// <summary>
            /// The rightmost wheel gets tenths, then units, tens and hundreds: 113.7 gives 1137 %
            /// 10 = 7, 113 % 10 = 3, 11 % 10 = 1 and 1, and a thousands digit is dropped by % 10.
            /// </summary>
            internal void SetDigits(double value)
            {
                // The float resolution is not exactly 0.1, so 113.7 divided by it is 1136.99998;
                // rounding to two decimals before the int cast keeps the 7 instead of truncating
                // to 6.
                var myResolution = 0.1f;

                for (int i = 0; i < interpolators.Length; i++)
                {
                    int ix = interpolators.Length - i - 1;
                    int digit = (int)Math.Round(value / myResolution, 2) % 10;
                    interpolators[ix].feed(DigitToAngle(digit));
                    myResolution *= 10;
                }
            }

            /// <summary>
            /// Angle 0 is the slot just before digit 0, so every wheel turns back to the reset
            /// position.
            /// </summary>
            internal void ResetDigits()
            {
                for (int i = 0; i < interpolators.Length; i++)
                {
                    interpolators[i].feed(0d);
                }
            }

        }
    }

    /// <summary>
    /// The two panel variants differ only in the boolean passed to IsfdPanel's constructor: false
    /// here, true in RmiPanelLit.
    /// </summary>
    internal sealed class RmiPanelUnlit : IsfdPanel
    {
        public RmiPanelUnlit()
            : base(false)
        {
        }
    }

    internal sealed class RmiPanelLit : IsfdPanel
    {
        public RmiPanelLit()
            : base(true)
        {
        }
    }
}
