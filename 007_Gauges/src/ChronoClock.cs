/*
 * Draws a cockpit clock with two text rows, a set of flag symbols and a sweeping hand, all cut
 * from one sprite sheet when the control is built. ApplyRemoteData reads a string array, a bool
 * array and a number under the same per-clock key, plus the shared power and light-test values. It
 * stores the texts and flags and sets needsRedraw only when they or the power state change.
 * PullInterpolatedValues runs a 1.2-second blink that alternates between everything lit and a
 * blank face while the light test is on. OnPaint composes the frame in a fixed 600x600 bitmap and
 * scales it onto the control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using BeldaLor;
using ObdeTro;

namespace Gauges
{
    internal class ChronoClock : CockpitPanelBase
    {
        private int clockIndex;
        private bool alternateStyle;
        private bool embedded;
        /// <summary>
        /// Maps each digit and ':' to its sprite; DrawText skips any character not in this map.
        /// </summary>
        private Dictionary<char, Bitmap> digitImages = new Dictionary<char, Bitmap>();
        /// <summary>
        /// A 600x600 canvas that is cleared and redrawn on every paint; its initial pixels from the
        /// sheet are never shown.
        /// </summary>
        private Bitmap buffer;
        private Bitmap faceImage;
        private Bitmap handImage;
        private Bitmap bezelImage;
        private Bitmap flag0Image;
        private Bitmap flag2Image;
        private Bitmap flag3Image;
        private Bitmap flag4Image;
        private Bitmap flag5Image;
        private Bitmap flag8Image;
        private Bitmap flag7LeftImage;
        private Bitmap flag7RightImage;
        private Bitmap flag6Image;
        private Bitmap flag9Image;
        private Bitmap hubImage;
        /// <summary>
        /// Shared by the text, flag and hand lookups, so all three values for one clock come from
        /// the same key.
        /// </summary>
        private string dataKey;
        private string[] displayTexts;
        private bool[] flags;
        private int handPosition;
        private bool powered;
        private bool wasPowered;
        private bool blinkOn;
        private bool lightTest;
        private bool lastLightTest;
        private DateTime nextBlinkTime;

        internal ChronoClock
        (
            int              clockIndex,
            bool            alternateStyle,
            bool            embedded
        )
        {
            this.clockIndex = clockIndex;
            this.alternateStyle = alternateStyle;
            this.embedded = embedded;
            DoubleBuffered = true;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            dataKey = "chrono" + clockIndex;
            var pf = Resources2.chronos.PixelFormat;
            // The alternate style takes its face from a different part of the sheet and uses a
            // shorter hand with no hub sprite.
            faceImage = Resources2.chronos.Clone(new Rectangle(alternateStyle ? 1144 : 0, 47, 472, 472), pf);
            bezelImage = Resources2.chronos.Clone(new Rectangle(500, 0, 600, 600), pf);
            if (alternateStyle) handImage = Resources2.chronos.Clone(new Rectangle(176, 625, 28, 88), pf);
            else handImage = Resources2.chronos.Clone(new Rectangle(1637, 179, 44, 229), pf);
            flag0Image = Resources2.chronos.Clone(new Rectangle( 80, 645,  68, 34), pf);
            flag2Image = Resources2.chronos.Clone(new Rectangle(367, 641,  54, 38), pf);
            flag3Image = Resources2.chronos.Clone(new Rectangle(581, 647,  45, 25), pf);
            flag4Image = Resources2.chronos.Clone(new Rectangle(631, 644,  41, 29), pf);
            flag5Image = Resources2.chronos.Clone(new Rectangle(313, 647,  43, 27), pf);
            flag9Image = Resources2.chronos.Clone(new Rectangle(366, 614,  31, 30), pf);
            flag6Image = Resources2.chronos.Clone(new Rectangle(252, 647,  56, 27), pf);
            flag7LeftImage = Resources2.chronos.Clone(new Rectangle(  6, 647,  56, 31), pf);
            flag7RightImage = Resources2.chronos.Clone(new Rectangle(432, 643,  56, 31), pf);
            flag8Image = Resources2.chronos.Clone(new Rectangle(492, 643,  37, 32), pf);
            buffer = Resources2.chronos.Clone(new Rectangle(  0,   0, 600, 600), pf);
            if (!alternateStyle) hubImage = Resources2.chronos.Clone(new Rectangle(1637, 419, 48, 48), pf);
            int offset = 0;
            // The '0' sprite starts at x=695 and each later digit is 39 px further on, less 2, so
            // '1' is at 732 and '9' at 1044.
            for (int i = 0; i <= 9; i++)
            {
                char c = (char) ('0' + i);
                digitImages[c] = Resources2.chronos.Clone(new Rectangle(695 + 39 * i + offset, 633, 36, 54), pf);
                offset = -2;
            }
            digitImages[':'] = Resources2.chronos.Clone(new Rectangle(541, 633, 36, 54), pf);
            // Clickable lamps are added only for a standalone clock. Clock index 1 gets the first
            // id of each pair, and any other index gets the second.
            if (!embedded)
            {
                HitTargets
                    .Add(new CockpitPanelBase.IndicatorLamp(GlobalEntityId.fromId(clockIndex == 1 ? 771 : 772), new Rectangle(10, 11, 13, 13)));
                HitTargets
                    .Add(new CockpitPanelBase.IndicatorLamp(GlobalEntityId.fromId(clockIndex == 1 ? 777 : 778), new Rectangle(73,  5, 12, 12)));
                HitTargets
                    .Add(new CockpitPanelBase.IndicatorLamp(GlobalEntityId.fromId(clockIndex == 1 ? 783 : 784), new Rectangle(82, 14, 12, 12)));
                HitTargets
                    .Add(new CockpitPanelBase.IndicatorLamp(GlobalEntityId.fromId(clockIndex == 1 ? 773 : 774), new Rectangle( 5, 73, 13, 13)));
                HitTargets
                    .Add(new CockpitPanelBase.IndicatorLamp(GlobalEntityId.fromId(clockIndex == 1 ? 775 : 776), new Rectangle(13, 82, 13, 13)));
                HitTargets
                    .Add(new CockpitPanelBase.IndicatorLamp(GlobalEntityId.fromId(clockIndex == 1 ? 779 : 780), new Rectangle(82, 73, 13, 13)));
                HitTargets
                    .Add(new CockpitPanelBase.IndicatorLamp(GlobalEntityId.fromId(clockIndex == 1 ? 781 : 782), new Rectangle(73, 83, 13, 13)));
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
            // The texts and flags are replaced only when a change is found, so unchanged frames
            // keep the stored arrays and trigger no redraw.
            bool changed = false;
            string[] texts = data == null
                ? null
                : data.getStringArray(dataKey);
            bool[] flagValues = data == null
                ? null
                : data.getBoolArray(dataKey);
            double handValue = data == null
                ? 0
                : data.getDoubleOrZero(dataKey);
            var power = data == null ? null : data.getBoolArray("power");
             lightTest = data != null && data.getBool("lighttest");
            // Only the alternate style depends on power, through element 2 of the power array.
            // With no power data, the clock counts as powered.
            powered = power == null || !alternateStyle || power[2];
            // Only the first two strings are compared, because those are the upper and lower rows
            // OnPaint draws. A switch between null and non-null also counts as a change.
            if (displayTexts != null && texts != null) 
                changed = texts[0] != displayTexts[0] ||
                                             texts[1] != displayTexts[1];
            else changed = displayTexts != null && texts == null ||
                                               texts != null && displayTexts == null;
            // Flags are compared element by element over the new array's length.
            if (flagValues != null && flags != null)
                for (int i = 0; i < flagValues.Length; i++)
                    changed |= flags[i] != flagValues[i];
            else changed |= flagValues != null && flags == null ||
                                                flagValues == null && flags != null;
            // The hand is compared as a truncated integer, so a move from 12.2 to 12.9 is not a
            // change.
            changed |= (int) handValue != handPosition ||
                                          powered    != wasPowered;
            // handPosition is updated even when nothing else changed, but a redraw is only
            // requested if its integer value moved.
            handPosition = (int) handValue;
            if (changed)
            {
                displayTexts = texts;
                flags = flagValues;
                needsRedraw = true;
            }
            wasPowered = powered;
        }

        internal override void PullInterpolatedValues()
        {
            bool newBlink = blinkOn;
            // The blink state can only turn on while the light test is active. After the test
            // ends, blinkOn is cleared at the next 1.2-second tick, so it can stay set that long.
            if (DateTime.Now.CompareTo(nextBlinkTime) >= 0)
            {
                newBlink   = !blinkOn & lightTest;
                nextBlinkTime = DateTime.Now.AddSeconds(1.2);
            }
            // Starting or ending the light test forces a redraw at once, without waiting for the
            // blink tick.
            if (lastLightTest != lightTest)
            {
                lastLightTest = lightTest;
                needsRedraw = true;
            }
            if (newBlink == blinkOn) 
                return;
            blinkOn = newBlink;
            needsRedraw = true;
        }

        internal override DisplayContainer.PanelFlags GetPanelKind()
        {
            return DisplayContainer.PanelFlags.Displayed;
        }

        /// <summary>
        /// Places each character in a 30 px slot starting at x=225, on y=225 for the upper row or
        /// y=329 for the lower row. For example, "12:34" lands at x=225, 255, 285, 315 and 345.
        /// Skipped characters still use up their slot.
        /// </summary>
        private void DrawText(string text, Graphics g, bool upper)
        {
            int top = upper ? 225 : 329;
            for (int i = 0; i < text.Length; i++)
            {
                if (digitImages.ContainsKey(text[i]))
                    g.DrawImage(digitImages[text[i]], 225 + i * 30,
                                                     top);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DisplayForm.instance.ApplyTextQuality(e.Graphics);
            // Everything is drawn into the 600x600 buffer in sheet coordinates so that the
            // positions below do not depend on the control's size.
            using (var g = Graphics.FromImage(buffer))
            {
                g.Clear(Color.Transparent);
                g.DrawImage(faceImage, 64, 64);
                // The bezel is drawn only for a standalone clock and only when the frame setting
                // is on.
                if (DisplayForm.instance.settings.ShowFrame && !embedded) g.DrawImage(bezelImage, 0, 20);
                if (powered)
                {
                    // During the light test, the lit phase shows all content and the other phase
                    // shows only the face and bezel.
                    if (!lightTest || blinkOn)
                    {
                        if (displayTexts != null)
                        {
                            if (displayTexts[0] != null) 
                                DrawText(!blinkOn ? displayTexts[0] : "88:88", g, true);
                            if (displayTexts[1] != null)
                                DrawText(!blinkOn ? displayTexts[1] : "88:88", g, false);
                        }
                        if (flags != null)
                        {
                            // Each flag is drawn when its bit is set or during the lit phase.
                            // Flags 3 to 6 move to other positions when the clock is embedded.
                            if (flags[0] || blinkOn)
                                g.DrawImage(flag0Image, 265, 185);
                            if (flags[2] || blinkOn)
                                g.DrawImage(flag2Image, 300, 375);
                            if (flags[3] || blinkOn)
                                g.DrawImage(flag3Image,
                                                                 embedded ? 225 : 90,
                                                                 embedded ? 380 : 416);
                            if (flags[4] || blinkOn)
                                g.DrawImage(flag4Image,
                                                                 embedded ? 252 : 100,
                                                                 embedded ? 405 : 430);
                            if (flags[5] || blinkOn)
                                g.DrawImage(flag5Image,
                                                                 embedded ? 280 : 430,
                                                                 embedded ? 165 : 105);
                            if (flags[6] || blinkOn)
                                g.DrawImage(flag6Image,
                                                                 embedded ? 215 : 390,
                                                                 embedded ? 190 : 85);
                            if (flags[7] || blinkOn)
                            {
                                g.DrawImage(flag7LeftImage, 230, 278);
                                g.DrawImage(flag7RightImage, 340, 278);
                            }
                            // Unlike the other flags, flag 8 is hidden during the lit phase and
                            // appears only when its bit is set outside it.
                            if (flags[8] && !blinkOn) g.DrawImage(flag8Image, 350, 278);
                            if (flags[9] || blinkOn)
                                g.DrawImage(flag9Image, 270, 380);
                        }
                        // Moves the origin to the dial centre, so both the rotation and the ring
                        // below are centred there.
                        g.TranslateTransform(299, 299);
                        if (blinkOn)
                        {
                            using (Brush bg = new SolidBrush(Color.FromArgb(190, 192, 208, 217)))
                            {
                                using (var path = new System.Drawing.Drawing2D.GraphicsPath())
                                {
                                    path.AddEllipse(new Rectangle(-130, -130, 260, 260));
                                    // Excluding the inner 260 px circle makes the fill only a ring
                                    // between diameters 260 and 430.
                                    g.SetClip(path,
                                                                   System.Drawing.Drawing2D.CombineMode.Exclude);
                                    g.FillEllipse(bg, new Rectangle(-215, -215, 430, 430));
                                    g.ResetClip();
                                }
                            }
                        }
                        else
                        {
                            // Six degrees per unit gives 60 steps per turn; a value of 15 rotates
                            // the hand 90 degrees clockwise.
                            g.RotateTransform(handPosition * 6);
                            g.DrawImage(handImage,
                                                             alternateStyle ? -14 : -22,
                                                             alternateStyle ? -216 : -200);
                        }
                        if (!alternateStyle)
                        {
                            // Undoes the hand rotation so the hub sprite is drawn unrotated over
                            // the hand's pivot.
                            g.RotateTransform(-handPosition * 6);
                            g.DrawImage(hubImage, -23, -24);
                        }
                    }
                }
            }
            // Scales the whole 600x600 buffer into the control's client area.
            e.Graphics.DrawImage(buffer, ClientRectangle,
                                 new Rectangle(0, 0, 600, 600), GraphicsUnit.Pixel);
        }
    }
}
