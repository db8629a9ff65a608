/*
 * Draws a combined airspeed indicator and altimeter with two pressure-setting readouts. Each paint
 * uses one of two modes, chosen by the Photorealistic setting: bitmap pieces cut from a sprite
 * sheet and composited, or vector drawing on a 100 by 100 logical grid. ApplyRemoteData feeds
 * incoming data to three interpolators and keeps the last non-null data set.
 * PullInterpolatedValues then reads the interpolators into Qnh, Speed and Altitude, whose setters
 * set needsRedraw only when the rounded value changes. Both paint paths read only those three
 * properties, so new data shows only after a pull.
 */
using System.Drawing.Imaging;

using System.Windows.Forms;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using BeldaLor;
using ObdeTro;

namespace Gauges
{
    internal sealed class AirspeedAltimeter : CockpitPanelBase
    {
        /// <summary>
        /// Octagon spanning 1 to 99 with corners cut 13 units, filled only when ShowFrame is set.
        /// </summary>
        GraphicsPath bezelPath;
        /// <summary>
        /// Needle drawn around its pivot at the origin, with the tip at (0,-22) pointing to 12
        /// o'clock and the tail down to 15, so a rotation alone aims it.
        /// </summary>
        GraphicsPath needlePath;
        /// <summary>
        /// Altitude window outline, 32.5 to 60 wide and 25 to 32 high, with a taller notch from x
        /// 38 to 43 reaching y 23 to 34 that matches altWheelLow's box.
        /// </summary>
        GraphicsPath altWindowPath;

        /// <summary>
        /// Triangle with its tip at (50,82), pointing up into the speed box at x = 50, where
        /// SpeedToPixel places the current speed.
        /// </summary>
        PointF[] speedPointer;
        /// <summary>
        /// Last non-null data set received; PullInterpolatedValues reads the pressure setting from
        /// it.
        /// </summary>
        ObdeTro.RemoteData remoteData;

        Pen whitePen = new Pen(Brushes.White, 0.5f);
        Pen tickPen = new Pen(Brushes.White, 0.5f);
        Pen bezelPen = new Pen(Brushes.DarkGray, 0.5f);

        Font font6 = new Font("Tahoma", 6, GraphicsUnit.Pixel);
        Font font5 = new Font("Tahoma", 5, GraphicsUnit.Pixel);
        Font bigFont = new Font("Arial", 20, GraphicsUnit.Pixel);
        Font labelFont = new Font("Tahoma", 3.2f, GraphicsUnit.Pixel);
        Font smallFont = new Font("Tahoma", 3.8f, GraphicsUnit.Pixel);

        StringFormat centerFormat = new StringFormat();
        NumberWheel altWheelLow;
        NumberWheel altWheelHigh;

        /// <summary>
        /// The constructor also adds each interpolator to the interpolators list so ApplyRemoteData
        /// can feed all three in one loop.
        /// </summary>
        Interpolator baroAltInterpolator = new Interpolator("baroAlt", 2, 10000);
        Interpolator qnhInterpolator = new Interpolator("qnh", 1, 100);
        Interpolator speedInterpolator = new Interpolator("speed", 0, 100);

        List<Interpolator> interpolators = new List<Interpolator>();

        ObdeTro.EFIS efis = new ObdeTro.EFIS();

        /// <summary>
        /// Vector-mode readouts in 100-unit grid coordinates.
        /// </summary>
        NumberWheel[] hpaWheels = new NumberWheel[4];
        NumberWheel[] inHgWheels = new NumberWheel[4];

        /// <summary>
        /// Photorealistic-mode readouts in pixel coordinates of frameBitmap.
        /// </summary>
        NumberWheel[] hpaBitmapWheels = new NumberWheel[4];
        NumberWheel[] inHgBitmapWheels = new NumberWheel[4];

        Brush hatchBrush;

        /// <summary>
        /// Pieces cut from one sprite sheet in the constructor; frameBitmap is the canvas each
        /// photorealistic frame is composed on.
        /// </summary>
        Bitmap frameBitmap, faceBitmap, thousandsDrumBitmap,
                tenThousandsDrumBitmap, drumWindowBitmap,
                speedTapeBitmap, needleBitmap;

        BackgroundRenderer renderer = new BackgroundRenderer();
        /// <summary>
        /// Size in pixels of the composed frame, which OnPaint stretches to the client area.
        /// </summary>
        const int FaceWidth = 470, FaceHeight = 461;
        double altitude, qnh, speed;

        double Altitude
        {
            get => altitude;
            set
            {
                // Redraw is requested only when the whole-number rounding changes: 1000.4 to
                // 1000.6 redraws (1000 to 1001), while 1000.1 to 1000.4 does not.
                if (System.Math.Round(value) == System.Math.Round(Altitude)
                )
                    return;
                altitude = value;
                needsRedraw = true;
            }
        }

        double Qnh
        {
            get => qnh;
            set
            {
                // Compared at two decimals, so changes of well under 0.01 leave needsRedraw
                // untouched; Speed below works the same way.
                if (System.Math.Round(value, 2) ==
                    System.Math.Round(qnh, 2)) return;
                qnh = value;
                needsRedraw = true;
            }
        }

        double Speed
        {
            get => speed;
            set
            {
                if (System.Math.Round(value, 2) ==
                    System.Math.Round(speed, 2)
                ) return;
                speed = value;
                needsRedraw = true;
            }
        }

        public AirspeedAltimeter()
        {
            // With Opaque set, the background is not erased before OnPaint, and both paint paths
            // cover the whole area themselves, by clearing to black or by drawing the full frame.
            DoubleBuffered = true;

            SetStyle(ControlStyles.Opaque, true);

            interpolators.Add(baroAltInterpolator);
            interpolators.Add(qnhInterpolator);
            interpolators.Add(speedInterpolator);

            // Starts the pressure setting at 1013 before any data arrives.
            qnhInterpolator.set(1013);

            centerFormat.Alignment =
                centerFormat
                    .LineAlignment = StringAlignment.Center;

            // Lower altitude wheel of the vector window; its box (38, 23, 5 wide, 10 high) matches
            // the notch in altWindowPath.
            altWheelLow = new
                NumberWheel(font6, null, 1000,
                    1, 1, NumberWheel.ZeroTypeEnum.None,
                    38, 23, 5, 10, Palette.green);

            altWheelLow.lineHeight = 6f;
            // Built with altWheelLow and placed just left of it at x = 32.5, inside the window's
            // lower part.
            altWheelHigh = new NumberWheel(font6,
                altWheelLow, 10000, 1, 1,
                NumberWheel.ZeroTypeEnum.None, 32.5f, 25, 5, 6.2f,
                Palette.green);

            altWheelHigh.lineHeight = 7;

            speedPointer =
                new PointF[] { new PointF(50, 82), new PointF(48, 90), new PointF(52, 90),
                    new PointF(50, 82)};

            hatchBrush =
                new HatchBrush(HatchStyle.WideDownwardDiagonal, Color.White, Color.Red);


            bezelPath = new GraphicsPath();
            bezelPath.AddLines(new PointF[]
            {
                      new PointF (14, 1),
                      new PointF (86, 1),
                      new PointF (99, 14),
                      new PointF (99, 86),
                      new PointF (86, 99),
                      new PointF (14, 99),
                      new PointF (1, 86),
                      new PointF (1, 14),
                      new PointF (14, 1),
            });

            needlePath = new GraphicsPath();
            needlePath.AddLines(new PointF[]
            {
                      new PointF (-1, 15),
                      new PointF (1, 15),
                      new PointF (1, -15),
                      new PointF (1.7f, -15),
                      new PointF (0, -22),
                      new PointF (-1.7f, -15),
                      new PointF (-1, -15),
                      new PointF (-1, 15),
            });

            altWindowPath = new GraphicsPath();
            altWindowPath.AddLines(new PointF[]
            {
                      new PointF (32.5f, 25),
                      new PointF (38, 25),
                      new PointF (38, 23),
                      new PointF (43, 23),
                      new PointF (43, 25),
                      new PointF (60, 25),
                      new PointF (60, 32),
                      new PointF (43, 32),
                      new PointF (43, 34),
                      new PointF (38, 34),
                      new PointF (38, 32),
                      new PointF (32.5f, 32),
                      new PointF (32.5f, 25),
            });


            // The four wheels are chained right to left: each is built with the wheel to its
            // right. The factor passed steps 1, 10, 100, 1000 as x moves 3 units left, so index 0
            // is the leftmost digit.
            hpaWheels[3] =
                new NumberWheel(font5, null, 1, 1, 1,
                NumberWheel.ZeroTypeEnum.None, 23, 55,
                    17, 6,
                    Palette.green);

            hpaWheels[3].lineHeight = 4.4f;

            hpaWheels[2] =
                new NumberWheel(font5,
                    hpaWheels[3], 10, 1, 1,
                NumberWheel.ZeroTypeEnum.None, 20, 55,
                    17, 6,
                    Palette.green);

            hpaWheels[1] =
                new NumberWheel(font5,
                    hpaWheels[2], 100, 1, 1,
                NumberWheel.ZeroTypeEnum.None, 17, 55, 17, 6,
                    Palette.green);

            hpaWheels[0] =
                new NumberWheel(font5,
                    hpaWheels[1], 1000, 1, 1,
                NumberWheel.ZeroTypeEnum.None, 14, 55, 17, 6,
                    Palette.green);

            inHgWheels[3] =
                new NumberWheel(font5, null, 1, 1, 1,
                NumberWheel.ZeroTypeEnum.None, 81, 55,
                    17,
                    6, Palette.green);

            inHgWheels[3].lineHeight = 4.4f;

            inHgWheels[2] =
                new NumberWheel(font5,
                    inHgWheels[3], 10, 1, 1,
                NumberWheel.ZeroTypeEnum.None, 78, 55, 17,
                    6,
                    Palette.green);

            inHgWheels[1] =
                new NumberWheel(font5,
                    inHgWheels[2], 100, 1, 1,
                NumberWheel.ZeroTypeEnum.None, 75, 55,
                    17,
                    6, Palette.green);

            inHgWheels[0] =
                new NumberWheel(font5,
                    inHgWheels[1], 1000, 1, 1,
                NumberWheel.ZeroTypeEnum.None, 72, 55,
                    17,
                    6, Palette.green);

            // Same chain as the vector wheels, in frame pixels with about 17 pixels between
            // digits; all four get a line height of 26 below.
            hpaBitmapWheels[3] =
                new NumberWheel(bigFont, null, 1, 1, 1,
                NumberWheel.ZeroTypeEnum.None, 123, 235,
                    31, 26,
                    Palette.green);

            hpaBitmapWheels[2] =
                new NumberWheel(bigFont,
                    hpaBitmapWheels[3], 10, 1, 1,
                NumberWheel.ZeroTypeEnum.None, 106, 235,
                    31, 26,
                    Palette.green);

            hpaBitmapWheels[1] =
                new NumberWheel(bigFont,
                    hpaBitmapWheels[2], 100, 1, 1,
                NumberWheel.ZeroTypeEnum.None, 89, 235,
                    31, 26,
                    Palette.green);

            hpaBitmapWheels[0] =
                new NumberWheel(bigFont,
                    hpaBitmapWheels[1], 1000, 1, 1,
                NumberWheel.ZeroTypeEnum.None, 71, 235,
                    31, 26,
                    Palette.green);

            hpaBitmapWheels[0].lineHeight =
             hpaBitmapWheels[1].lineHeight =
             hpaBitmapWheels[2].lineHeight =
             hpaBitmapWheels[3].lineHeight = 26;

            inHgBitmapWheels[3] =
                new NumberWheel(bigFont, null, 1, 1, 1,
                NumberWheel.ZeroTypeEnum.None, 405, 235,
                    31, 26,
                    Palette.green);

            inHgBitmapWheels[2] =
                new NumberWheel(bigFont,
                    inHgBitmapWheels[3], 10, 1, 1,
                NumberWheel.ZeroTypeEnum.None, 388, 235,
                    31, 26,
                    Palette.green);

            inHgBitmapWheels[1] =
                new NumberWheel(bigFont,
                    inHgBitmapWheels[2], 100, 1, 1,
                NumberWheel.ZeroTypeEnum.None, 371, 235,
                    31, 26,
                    Palette.green);

            inHgBitmapWheels[0] =
                new NumberWheel(bigFont,
                    inHgBitmapWheels[1], 1000, 1, 1,
                NumberWheel.ZeroTypeEnum.None, 354, 235,
                    31, 26,
                    Palette.green);

            inHgBitmapWheels[0].lineHeight =
             inHgBitmapWheels[1].lineHeight =
             inHgBitmapWheels[2].lineHeight =
             inHgBitmapWheels[3].lineHeight = 26;

            // Every piece is cloned with the pixel format of standby_elements, not that of the
            // sheet it is cut from.
            var pixelFormat = Resources2.standby_elements.PixelFormat;

            faceBitmap = Resources2.speedindicator.Clone(new Rectangle(221,
                0, FaceWidth, FaceHeight),
                pixelFormat);

            thousandsDrumBitmap = Resources2.speedindicator.Clone(new Rectangle(22,
                0, 20, 354),
                pixelFormat);

            tenThousandsDrumBitmap = Resources2.speedindicator.Clone(
                new Rectangle(57, 0, 32, 354),
                pixelFormat);

            drumWindowBitmap = Resources2.speedindicator.Clone(
                new Rectangle(770, 139, 148, 86),
                pixelFormat);

            speedTapeBitmap = Resources2.speedindicator.Clone(
                new Rectangle(0, 493, 1243, 66),
                pixelFormat);

            needleBitmap = Resources2.speedindicator.Clone(
                new Rectangle(117, 5, 38, 162),
                pixelFormat);

            // Only its size and format matter, because OnPaint clears it to black before each use.
            frameBitmap = Resources2.speedindicator.Clone(new Rectangle(0,
                0,
                FaceWidth,
                FaceHeight), pixelFormat);
        }

        internal override void ApplyRemoteData(
            ObdeTro.RemoteData remoteData, ObdeTro.EFIS[] efis, RouteData route,
            BeldaLor.TCASData tcas)
        {
            // Every interpolator is fed on each call, even with null data. The stored reference is
            // replaced only by non-null data, so the last good set stays available.
            foreach (Interpolator interpolator in interpolators)
                interpolator.feed(remoteData);
            if (remoteData != null) this.remoteData = remoteData;
        }

        internal override void PullInterpolatedValues()
        {
            // Pressure setting from the latest data, or 1013 when no data has arrived or getDouble
            // yields no value.
            double? qnhData = remoteData?.getDouble("qnh");
            double qnhSetting = !qnhData.HasValue ? 1013 : qnhData.Value;

            Qnh = qnhInterpolator.value;
            Speed = speedInterpolator.value;
            // Altitude is the interpolated barometric altitude passed through efis.indicatedAlt
            // with both the data's setting and the interpolated Qnh just assigned above.
            Altitude = efis.indicatedAlt(baroAltInterpolator.value, qnhSetting, Qnh);
        }

        internal override DisplayContainer.PanelFlags GetPanelKind()
        {
            return DisplayContainer.PanelFlags.
                Displayed;
        }

        //tape converters

        float SpeedToPixel(double speed)
        { //speed to pixel

            // The current speed, floored at 50, is pinned to x = 50, and each unit is 2 knots. At
            // Speed 120 the 100 mark lands at (100 - 120) / 2 + 50 = 40 and 140 lands at 60; below
            // 50 knots the tape stops and 50 stays centered.
            double minSpeed = Speed;

            if (minSpeed < 50) minSpeed = 50;
            speed -= minSpeed; //eliminates lower end

            return (float)speed / 2 + 50;
        }

        float AltitudeToPixel(int divisor, bool lowDigit)
        { //altitude to pixel
            // Keeps only the digit at divisor's place plus its fraction, 0 to under 10: Altitude
            // 12,950 with divisor 1000 gives 12.95, then 2.95. The cast truncates toward zero, so
            // a negative altitude gives a negative value.
            float value = (float)(Altitude / divisor);
            value -= (int)(value / 10) * 10; //eliminate bigger figures

            if (lowDigit)
            { //sub-100 number

                // The digit holds at whole values and rolls only during the last tenth. With
                // divisor 10000, 19,500 gives 1.95, fraction 0.95, value 1 + 0.05 * 10 = 1.5;
                // 12,950 stays at 1.
                var fraction = value - (int)value;

                value = (int)value;
                //convert .9,.8 into .0,.1,etc
                if (fraction > 0.9)
                {
                    fraction -= 0.9f;
                    value += fraction * 10;
                }
            }


            // Each digit is 29 pixels tall on the drum strip, so 2.95 gives 2.95 * 29 - 11 = 74.55
            // as the source y.
            value *= 29; //29 px per 100
            value -= 11; //-11 pixels offset
            if (!lowDigit)
            { //fix for negative values, only for the 1000 digit
                // A negative offset is wrapped by one full strip of ten digits, 290 pixels:
                // Altitude 200 gives 0.2 * 29 - 11 = -5.2, read from 284.8 instead.
                if (value < 0)
                    value += 290;
            }

            return value;
        }

        float SpeedTapeOffset()
        { //speed to pixel

            // Piecewise-linear map from knots to the tape's source x, with a different scale in
            // each band; knots is reduced by each band's start as the bands are passed.
            var knots = (float)Speed;
            float screenM = 67;
            if (Speed <= 60)
            {
                // 0 to 60 knots spans pixels 67 to 100.
                screenM = screenM += 33 * knots / 60;
                return screenM;
            }

            screenM = 100;
            knots -= 60;
            if (Speed <= 80)
            {
                // 60 to 80 knots spans 100 to 146; 70 knots gives 100 + 46 * 10 / 20 = 123.
                screenM = screenM += 46 * knots / 20;
                return screenM;
            }

            screenM = 146;
            knots -= 20;
            if (Speed <= 100)
            {
                // 80 to 100 knots spans 146 to 206.
                screenM = screenM += 60 * knots / 20;
                return screenM;
            }

            screenM = 206;
            knots -= 20;
            // Above 100 knots, 813 pixels per 250 knots: 350 knots gives 206 + 813 = 1019.
            screenM = screenM += 813 * knots / 250;
            return screenM;
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            // Vector dial when photorealistic rendering is off; the frame-rate average below is
            // updated only by the bitmap path.
            if (!DisplayForm.instance.settings.Photorealistic)
            {
                PaintDial(e);
                return;
            }

            renderer.BeginFrame(e.Graphics);


            // Layers go back to front: speed tape, drum window, both altitude drums, pressure
            // wheels, then the face over them, so the layers under it show only where the face
            // image is not opaque; the needle goes last on top.
            using (Graphics g = Graphics.FromImage(frameBitmap))
            {
                g.Clear(Color.Black);
                // Copies a 237 by 66 slice of the tape, starting at SpeedTapeOffset, into the
                // speed window.
                g.DrawImage(speedTapeBitmap, new Rectangle(
                    131, 330, 237, 66), new RectangleF(SpeedTapeOffset(), 0, 237, 66), GraphicsUnit.Pixel);

                g.DrawImage(drumWindowBitmap, 155, 85);

                // The thousands drum scrolls continuously (lowDigit false), while the
                // ten-thousands drum holds and then rolls in the last tenth.
                g.DrawImage(thousandsDrumBitmap,
                    new Rectangle(203, 94, 32, 66),
                    new RectangleF(0,
                        AltitudeToPixel(1000, false),
                        32, 66), GraphicsUnit.Pixel);

                g.DrawImage(tenThousandsDrumBitmap,
                    new Rectangle(162, 94, 32, 66),
                    new RectangleF(0,
                        AltitudeToPixel(10000, true),
                        32, 66), GraphicsUnit.Pixel);

                hpaBitmapWheels[3].paint(g, Qnh);
                hpaBitmapWheels[2].paint(g, Qnh);
                hpaBitmapWheels[1].paint(g, Qnh);
                hpaBitmapWheels[0].paint(g, Qnh);


                // Converts hPa to inches of mercury and multiplies by 100 so the wheels show
                // hundredths: 1013 gives 29.91, then 2991.4.
                var inHg = Qnh * 0.02953 * 100;
                inHgBitmapWheels[3].paint(g, inHg);
                inHgBitmapWheels[2].paint(g, inHg);
                inHgBitmapWheels[1].paint(g, inHg);
                inHgBitmapWheels[0].paint(g, inHg);

                g.DrawImage(faceBitmap, 0, 0);

                // Needle pivot in frame pixels. The needle image is drawn 19 pixels left (half its
                // 38-pixel width) and 108 pixels up, so that point of the image sits on the pivot.
                g.TranslateTransform(242f, 156f);
                // One turn per 1000: 2,250 leaves 250, which gives 90 degrees.
                g.RotateTransform((float)(360 * (Altitude % 1000) /
                                          1000));
                g.DrawImage(needleBitmap, -19, -108);

                g.TranslateTransform(-242f, -160f);

                g.ResetTransform();
            }

            // Stretches the fixed 470 by 461 frame to the control's client area.
            e.Graphics.DrawImage(frameBitmap, ClientRectangle,
                new Rectangle(0, 0,
                FaceWidth, FaceHeight), GraphicsUnit.Pixel);

            renderer.EndFrame();
            // Exponential moving average of the frame rate, with each new frame weighing 10
            // percent, stored in slot 1 of standbyFps.
            DisplayForm.instance.standbyFps[1] = 0.9 * DisplayForm.instance.standbyFps[1] +
                       0.1 * renderer.FrameRate;
        }

        protected  void PaintDial(PaintEventArgs e)
        {
            Graphics G = e.Graphics;
            DisplayForm.instance.ApplyTextQuality(G);
            // From here on, coordinates are on a 100 by 100 grid stretched to the control, so the
            // pixel-unit fonts and pens scale with it.
            G.ScaleTransform(Width / 100f, Height / 100f);

            G.Clear(Color.Black);

            if (DisplayForm.instance.settings.ShowFrame)
            {
                G.FillPath(Brushes.Gray, bezelPath);

                G.DrawPath(bezelPen, bezelPath);
                // A black disc inset 6 units leaves only the octagon's corners gray.
                G.FillEllipse(Brushes.Black, 6, 6, 88, 88);
            }


            G.DrawLine(whitePen, 15, 67, 85, 67);
            var speedBox = new Rectangle(25, 70, 50, 12);
            G.DrawRectangle(whitePen, speedBox);

            G.DrawString("IAS", smallFont, Brushes.White,
                40, 83);
            G.DrawString("KNOTS", labelFont, Palette.blueBrush,
                54, 83);

            //6x6 arrow
            G.DrawLines(whitePen, speedPointer);

            // The clip is 1 unit inside the box border so tape marks never draw over it.
            speedBox.X++;
            speedBox.Y++;
            speedBox.Width -= 2;
            speedBox.Height -= 2;
            G.SetClip(speedBox);
            // Marks every 10 knots up to the first one past the right edge. 0 gets a hatched
            // block, 50 is labeled 0, and 60 and each multiple of 50 get labels and long ticks.
            // Other values from 50 up get short ticks, and 10 to 40 draw nothing.
            for (var i = 0; i < 500; i += 10)
            {
                var x =
                    SpeedToPixel(i);
                if (x < 0) continue;
                if (x > 100) break;
                if (i == 0)
                    G.FillRectangle(hatchBrush,
                        x, 73, 5, 5);
                else if (i % 50 == 0 ||
                         i == 60)
                {
                    // line
                    var text = i == 50
                        ? "0"
                        : i.ToString();
                    G.DrawString(text, font5, Brushes.White,
                        new RectangleF(x - 8, 73, 16, 5),
                        centerFormat);
                    G.DrawLine(whitePen,
                        x, 82, x,
                        78);
                }
                else if (i >= 50)
                    G.DrawLine(whitePen,
                        x, 82, x,
                        79); // line
            }

            G.ResetClip();

            //window sections
            G.DrawPath(whitePen, altWindowPath);
            altWheelLow.paint(G, Altitude);
            altWheelHigh.paint(G, Altitude);
            // Fixed zeros to the right of the two wheels fill the window up to x = 60.
            G.DrawString("0", font6, Brushes.White, 44,
                24.5f);
            G.DrawString("0", font6, Brushes.White, 49.5f,
                24.5f);
            G.DrawString("0", font6, Brushes.White, 55,
                24.5f);

            //baro label
            var baroBox = new RectangleF(12, 55, 17, 6);
            G.DrawRectangle(whitePen, baroBox.X,
                baroBox.Y,
                baroBox.Width,
                baroBox.Height);

            hpaWheels[3].paint(G, Qnh);
            hpaWheels[2].paint(G, Qnh);
            hpaWheels[1].paint(G, Qnh);
            hpaWheels[0].paint(G, Qnh);

            // The label sits 5 units above the readout box, and the box is then moved back for the
            // next readout.
            baroBox.Y -= 5;
            G.DrawString("MB", labelFont, Palette.blueBrush,
                baroBox,
                centerFormat);

            baroBox.Y += 5;

            // Second box of the same size, for inches of mercury.
            baroBox.X = 70;
            G.DrawRectangle(whitePen, baroBox.X,
                baroBox.Y,
                baroBox.Width,
                baroBox.Height);
            var inHg = Qnh * 0.02953 * 100;
            inHgWheels[3].paint(G, inHg);
            inHgWheels[2].paint(G, inHg);
            inHgWheels[1].paint(G, inHg);
            inHgWheels[0].paint(G, inHg);

            baroBox.Y -= 5;
            G.DrawString("IN HG", labelFont, Palette.blueBrush,
                baroBox,
                centerFormat);

            baroBox.Y += 5;

            // Moves the origin to the dial center (50, 35); the digits, ticks and needle below are
            // drawn around it.
            G.TranslateTransform(50f, 35f);

            for (var i = 0; i < 10; i++)
            {
                // The 8 is not drawn, so its position stays blank.
                if (i == 8) continue;
                // i * 36 degrees in radians. Sine for x and negative cosine for y put 0 at the top
                // and run clockwise on a radius of 18.
                var angle = 360 * System.Math.PI * i / 1800;
                var px = (float)System.Math.Sin(angle) *
                                     18;
                float py =
                    (float)System.Math.Cos(angle) * -18;
                var labelRect = new RectangleF(px - 2.5f,
                    py - 2.5f,
                    5,
                    5);
                G.DrawString(i.ToString(), font6, Brushes.White,
                    labelRect, centerFormat);
            }

            //ALT drum

            G.DrawString("ALT", smallFont, Brushes.White,
                new Rectangle(-4, 7, 8, 6), centerFormat);

            G.FillEllipse(Brushes.White, -3, -3, 6, 6);

            // Draws 50 ticks, 7.2 degrees apart, and every fifth one, at each digit, reaches 27
            // instead of 25. The rotations total 360 degrees, so the needle rotation after the
            // loop starts again from the top.
            for (var i = 0; i < 100; i += 2)
            {
                G.DrawLine(tickPen, 0, 22, 0,
                    i % 10 == 0 ? 27 : 25);
                G.RotateTransform(360f / 50);
            }

            // One turn per 1000, like the bitmap needle; a negative remainder from negative
            // altitude turns it counterclockwise.
            G.RotateTransform((float)(360 * (Altitude % 1000) / 1000));
            G.FillPath(Brushes.White, needlePath);
        }
    }
}
