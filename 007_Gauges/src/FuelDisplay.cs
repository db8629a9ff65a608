/*
 * Draws two custom-painted cockpit gauges as WinForms controls derived from DisplayBase: N1Gauge,
 * a round dial with a digital readout, and TatGauge, a one-line temperature and status strip. Each
 * property setter stores its value and, when it changed, sets the inherited needsRedraw flag.
 * OnPaint then reads those values back and renders the whole control from scratch. Both OnPaint
 * methods first scale the Graphics to a fixed logical grid (100×90 for the dial, 100×10 for the
 * strip), so every coordinate below is in those units rather than pixels. Each paint ends with
 * DrawOverlay, so the overlay lies above everything else.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using BeldaLor;

namespace Gauges
{
    /// <summary>
    /// Round dial whose filled sector, needle and readout follow ActualValue, with optional marks
    /// for a commanded value, a reverse target, a secondary target and a flex setting. The scale
    /// runs clockwise from the positive x axis around the centre (50,40) at radius 40, and most
    /// angles are value / maxValue * arcAngle.
    /// </summary>
    sealed class N1Gauge : DisplayBase
    {
        /// <summary>
        /// Backs ActualValue, which drives the needle, the filled sector and the numeric readout.
        /// </summary>
        private double _flaps = 0;

        private String _caption = null;

        private bool _reverse = false;
        private bool _engineFailed = false;
        private bool _crossBleed = false;
        private bool _reverseArmed = false;
        private bool _reverseLine = false;
        private bool _flexActive = false;

        private CockpitPanelBase panel;

        /// <summary>
        /// Full-scale value: a value equal to it lands at arcAngle degrees, and the tick count is
        /// derived from it in tens.
        /// </summary>
        private float maxValue;

        /// <summary>
        /// Red threshold, used only while Commanded is NaN.
        /// </summary>
        public float Redline;

        public bool IsValueHidden;

        public bool ShowCommandArc;

        public bool ShowReverseTargetMarker;

        private double _flexPercent = 100;
        private double _reverseTarget = 50;
        /// <summary>
        /// NaN means no commanded value: no red commanded mark is drawn and Redline becomes the red
        /// threshold.
        /// </summary>
        private double _commanded = double.NaN;
        private double _secondaryTarget = double.NaN;
        /// <summary>
        /// NaN disables blinking; otherwise the readout blinks while ActualValue is at or above
        /// this value.
        /// </summary>
        private double _blinkBelow = double.NaN;

        //fonts
        Font smallFont = new Font(DisplayForm.DisplayFont, 14.6f, GraphicsUnit.Pixel);
        Font normalFont = new Font(DisplayForm.DisplayFont, 20, GraphicsUnit.Pixel);
        Font normalFont2 = new Font(DisplayForm.DisplayFont, 16, GraphicsUnit.Pixel);
        Font normalFont3 = new Font(DisplayForm.DisplayFont, 10.3f, GraphicsUnit.Pixel);
        Font ilsFont = new Font(DisplayForm.DisplayFont, 11, GraphicsUnit.Pixel);

        //pens
        Pen backgroundPen = new Pen(Color.White, 1.4f);
        Pen gs1Pen = new Pen(Color.White, 1.4f);
        Pen majorPen = new Pen(Color.Red, 2);
        Pen thrustPen = new Pen(Palette.orange, 2);
        Pen fdPen = new Pen(Palette.green, 2);
        Pen fdPen2 = new Pen(Palette.green, 1.4f);


        /// <summary>
        /// Sweep of the value scale in degrees; with maxValue 110, one unit of value covers about
        /// 1.82 degrees.
        /// </summary>
        float arcAngle = 200;

        /// <summary>
        /// Extra degrees the outline and the end-of-scale mark reach past arcAngle, so the mark
        /// sits at arcAngle + ArcOffset, 210 by default.
        /// </summary>
        public float ArcOffset = 10.0f;

        /// <summary>
        /// Applied only to the sector, needle and reverse-arc start; the readout and the other
        /// markers use unscaled values.
        /// </summary>
        public float ScaleFactor = 1;

        public bool ShowTicks = true;

        public bool ShowFlexMarker = true;

        public bool UseWideReadout = true;

        public bool ShowCommandLine = true;

        /// <summary>
        /// Tick spacing in tens of value; every second tick is labelled with its value in tens.
        /// </summary>
        public int TickStep = 1;


        /// <summary>
        /// Redline starts at max, so until it is changed only values above full scale turn red.
        /// </summary>
        public N1Gauge(float max, CockpitPanelBase panel)
        {
            this.panel = panel;
            this.maxValue = max;
            Redline = max;
            DoubleBuffered = true;
            AutoScaleMode = AutoScaleMode.Dpi;
        }


        public bool IsFlexActive
        {
            get { return _flexActive; }
            set
            {
                if (_flexActive == value)
                    return;

                _flexActive = value;

            }
        }


        /// <summary>
        /// Like the setters below, returns early on an unchanged value and otherwise flags the
        /// control for repainting.
        /// </summary>
        public double ActualValue
        {
            get { return _flaps; }
            set
            {
                if (_flaps == value)
                    return;

                _flaps = value;
                needsRedraw = true;

            }
        }


        public double Commanded
        {
            get { return _commanded; }
            set
            {
                if (_commanded == value)
                    return;

                _commanded = value;
                needsRedraw = true;

            }
        }

        public double BlinkBelow
        {
            get { return _blinkBelow; }
            set
            {
                if (_blinkBelow == value)
                    return;

                _blinkBelow = value;
                needsRedraw = true;

            }
        }

        public double ReverseTarget
        {
            get { return _reverseTarget; }
            set
            {
                if (_reverseTarget == value)
                    return;

                _reverseTarget = value;
                needsRedraw = true;

            }
        }

        public double SecondaryTarget
        {
            get { return _secondaryTarget; }
            set
            {
                // NaN never equals NaN, so assigning NaN while already NaN skips this block and
                // still sets needsRedraw.
                if (_secondaryTarget == value)
                {
                    if (!double.IsNaN(_secondaryTarget) || !double.IsNaN(value))
                        return;
                }

                _secondaryTarget = value;
                needsRedraw = true;

            }
        }

        public double FlexPercent
        {
            get { return _flexPercent; }
            set
            {
                if (_flexPercent == value)
                    return;

                _flexPercent = value;
                needsRedraw = true;

            }
        }

        public String Label
        {
            get { return _caption; }
            set
            {
                if (_caption == value)
                    return;

                _caption = value;
                needsRedraw = true;

            }
        }

        public bool IsReverse
        {
            get { return _reverse; }
            set
            {
                if (_reverse == value)
                    return;

                _reverse = value;
                needsRedraw = true;

            }
        }

        public bool IsReverseArmed
        {
            get { return _reverseArmed; }
            set
            {
                if (_reverseArmed == value)
                    return;

                _reverseArmed = value;
                needsRedraw = true;

            }
        }

        public bool IsCrossBleed
        {
            get { return _crossBleed; }
            set
            {
                if (_crossBleed == value)
                    return;

                _crossBleed = value;
                needsRedraw = true;

            }
        }

        public bool IsEngineFailed
        {
            get { return _engineFailed; }
            set
            {
                if (_engineFailed == value)
                    return;

                _engineFailed = value;
                needsRedraw = true;

            }
        }

        public bool ShowReverseLine
        {
            get { return _reverseLine; }
            set
            {
                if (_reverseLine == value)
                    return;

                _reverseLine = value;
                needsRedraw = true;

            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            DisplayForm.instance.ApplyTextQuality(g);

            // Maps a 100×90 logical grid onto the control, so a 200×180 control draws at scale 2.
            g.ScaleTransform(
                Width / (float)100, // Convert to a scaling factor in the x direction
                Height / (float)90);      // Convert to a scaling factor in the y direction


            g.Clear(Palette.tftBackground);


            StringFormat alignRight = new StringFormat();
            alignRight.Alignment = StringAlignment.Far;
            alignRight.LineAlignment = StringAlignment.Near;


            // These locals are the same Pen objects as the fields, so the next line sets caps on
            // the shared pens: majorPen, thrustPen and fdPen get square caps at both ends and
            // backgroundPen a square start cap, replacing the flat start cap left by the previous
            // paint's reverse-target drawing.
            Pen majorPenL = majorPen;
            Pen majorPenR = majorPen;
            Pen thrustPenL = thrustPen;
            Pen thrustPenR = thrustPen;
            Pen fdPenL = fdPen;
            Pen fdPenR = fdPen;
            Pen backgroundPenL = backgroundPen;
            Pen backgroundPenR = backgroundPen;

            backgroundPenR.StartCap = backgroundPenL.StartCap = fdPenR.EndCap = fdPenL.StartCap = thrustPenR.EndCap = thrustPenL.StartCap = majorPenR.EndCap = majorPenL.StartCap = LineCap.Square;


            // Dial outline: centre (50,40), radius 40, from 0 to arcAngle + ArcOffset degrees
            // clockwise.
            g.DrawArc(backgroundPen, 10, 0, 80, 80, 0, arcAngle + ArcOffset);
            RectangleF numRect;
            if (UseWideReadout)
            {
                numRect = new RectangleF(50, 14, 49, 20);
            }
            else
            {
                numRect = new RectangleF(50, 14, 40, 20);
            }

            g.DrawRectangle(backgroundPen, numRect.X, numRect.Y, numRect.Width, numRect.Height);


            // Commanded value if present, else Redline; e.g. Commanded 95 turns an actual 96 red
            // whatever Redline is.
            float redVal = (float)(double.IsNaN(Commanded) ? Redline : Commanded);


            // ShowReverseTargetMarker forces the readout on even when IsValueHidden is set.
            if (!IsValueHidden || ShowReverseTargetMarker)
            {

                string flapsStr;

                if (UseWideReadout)
                {
                    // One decimal, e.g. 87.46 becomes "87.5".
                    flapsStr = string.Format("{0:0.0}", ActualValue);
                }
                else
                {
                    // The cast truncates, e.g. 87.9 becomes "87".
                    flapsStr = string.Format("{0:d}", (int)ActualValue);
                }

                // Moves only the text down inside the box, which was already drawn at the original
                // position.
                numRect.Y += 2.2f;

                // Drawn steadily when BlinkBelow is NaN or ActualValue is below it; otherwise each
                // paint draws it only when BeldaLor.util.blink(2) is true. Red when ActualValue
                // exceeds redVal.
                if (((double.IsNaN(BlinkBelow)) || (ActualValue < BlinkBelow)) || BeldaLor.util.blink(2))

                    g.DrawString(flapsStr, normalFont, ActualValue > redVal ? Brushes.Red : Brushes.White, numRect, alignRight);

            }


            if (Label != null)
            {
                g.DrawString(Label, normalFont3, Palette.greenBrush, 20, 3);
            }


            // Our position, converted to an angle


            double posDeg = ScaleFactor * ActualValue;

            // E.g. maxValue 110, ActualValue 55, ScaleFactor 1: 55 / 110 * 200 = 100 degrees.
            float posAngle = (float)(posDeg / maxValue * arcAngle);

            double posDegRad = posAngle * Math.PI / 180;

            // Needle tip on radius 40: sindx is later used as the y coordinate and cosdy as x,
            // matching the clockwise angles of DrawArc and FillPie.
            float sindx = (float)(40 + 40 * Math.Sin(posDegRad));
            float cosdy = (float)(50 + 40 * Math.Cos(posDegRad));

            // Sector from 0 to the needle angle, slightly inside the outline; red when the scaled
            // value exceeds redVal.
            g.FillPie(posDeg > redVal ? Brushes.Red : Palette.gaugeGrayBrush, 10, 0f, 79.5f, 79.5f, 0, (float)(posDeg / maxValue * arcAngle));

            // For each unit, we want to draw a line and number
            if (ShowTicks)
            {
                // Inclusive of full scale: maxValue 110 with TickStep 1 gives i = 0 to 11.
                for (int i = 0; i <= maxValue / 10.0f; i += TickStep)
                {
                    // Angle for i tens in radians: i * arcAngle / (maxValue / 10) degrees, e.g. i
                    // 5 with maxValue 110 gives about 90.9 degrees.
                    double absDegree = ((double)Math.PI / 180.0) * ((double)i) * arcAngle / (maxValue / 10.0f);
                    double y = Math.Sin(absDegree);
                    double x = Math.Cos(absDegree);

                    g.DrawLine(backgroundPen, (float)(50 + x * 35), (float)(40 + y * 35), (float)(50 + x * 39.5), (float)(40 + y * 39.5));

                    if (i % (TickStep * 2) == 0)
                    {
                        // The label sits on radius 30, shifted left 5 and up 4 to roughly centre
                        // the text there.
                        g.DrawString(i.ToString(), ilsFont, Brushes.White, (float)(45 + x * 30), (float)(36 + y * 30));
                    }

                }
            }

            // Scale mark
            if (ShowCommandLine)
            {
                if (ShowCommandArc)
                {
                    // Sweeps back 10 degrees from arcAngle + ArcOffset; with the default ArcOffset
                    // of 10 it colours exactly the stretch past the scale end.
                    g.DrawArc(thrustPen, 10, 0, 80, 80, arcAngle + ArcOffset, -10);
                }

                // Sine feeds y and cosine feeds x below, so the mark follows the arc's clockwise
                // angle, from radius 40.5 to 50.5 outside the dial.
                double posXDeg = Math.Sin((arcAngle + ArcOffset) * Math.PI / 180);
                double posYDeg = Math.Cos((arcAngle + ArcOffset) * Math.PI / 180);

                g.DrawLine(majorPen, (float)(50 + posYDeg * 40.5), (float)(40 + posXDeg * 40.5), (float)(50 + posYDeg * 50.5), (float)(40 + posXDeg * 50.5));

            }

            if (!double.IsNaN(Commanded))
            {
                // Uses unscaled Commanded, while the needle applies ScaleFactor.
                float thrustAngle = (float)(Commanded / maxValue * arcAngle);

                double thrustXDeg = Math.Sin(thrustAngle * Math.PI / 180);
                double thrustYDeg = Math.Cos(thrustAngle * Math.PI / 180);
                g.DrawLine(majorPen, (float)(50 + thrustYDeg * 40.5), (float)(40 + thrustXDeg * 40.5), (float)(50 + thrustYDeg * 50.5), (float)(40 + thrustXDeg * 50.5));
            }


            gs1Pen.StartCap = LineCap.Round;

            g.DrawLine(gs1Pen, 50, 40, cosdy, sindx);


            if (ShowReverseLine && (!IsReverse) && ShowReverseTargetMarker)
            {

                // Same formula as the needle angle but without ScaleFactor.
                float thrustCommandAngle = (float)(ReverseTarget / maxValue * arcAngle);

                backgroundPen.StartCap = LineCap.Flat;
                backgroundPen.EndCap = LineCap.Flat;
                // Save and Restore keep these transforms from affecting later drawing;
                // RotateTransform adds to the current rotation, so the second call rotates by the
                // difference to reach thrustCommandAngle.
                var oldState = g.Save();
                g.TranslateTransform(50, 40);
                g.RotateTransform(posAngle);
                g.DrawLine(backgroundPen, 40, 0, 45.3f, 0);
                g.RotateTransform(thrustCommandAngle - posAngle);
                g.DrawLine(backgroundPen, 40, 0, 45.3f, 0);
                // Only the end cap is put back; the flat start cap stays until the cap assignment
                // at the start of the next paint.
                backgroundPen.EndCap = LineCap.Square;
                g.Restore(oldState);

                if (Math.Abs(ActualValue - ReverseTarget) > 1)
                {
                    // Arc at radius 44.8 around (50,40) from needle to target, skipped when they
                    // are within one unit.
                    g.DrawArc(backgroundPen, (float)5.2, (float)-4.8, (float)89.6, (float)89.6, posAngle, thrustCommandAngle - posAngle);
                }
            }


            if (!double.IsNaN(SecondaryTarget) &&
                (!IsReverse))
            {
                // Taken as a percentage of the scale, not of maxValue: 50 lands at 100 degrees
                // whatever maxValue is.
                float secondaryAngle = (float)(SecondaryTarget / 100.0 * arcAngle);

                double secondaryAngleX = Math.Sin(secondaryAngle * Math.PI / 180);
                double secondaryAngleY = Math.Cos(secondaryAngle * Math.PI / 180);

                // Green when within one unit of ReverseTarget, otherwise orange.
                Pen secondaryPen = Math.Abs(SecondaryTarget - ReverseTarget) <= 1 ? fdPen : thrustPen;

                g.DrawLine(secondaryPen, (float)(50 + secondaryAngleY * 45.5), (float)(40 + secondaryAngleX * 45.5), (float)(50 + secondaryAngleY * 50), (float)(40 + secondaryAngleX * 50));

            }

            if (ShowFlexMarker)
            {
                // When flex is inactive the marker parks at 100 percent, the end of the scale.
                float currentAngle = (float)((!IsFlexActive ? 100.0 : FlexPercent) / 100.0 * arcAngle);

                // Arrow arms of length 8 at 30 degrees: about 6.93 along the radius and 4 across.
                float arrowWidth = (float)(Math.Cos(Math.PI / 6) * 8);
                float arrowHeight = (float)(Math.Sin(Math.PI / 6) * 8);

                var oldState = g.Save();
                g.TranslateTransform(50, 40);
                g.RotateTransform(currentAngle);

                g.DrawLine(fdPen2, 45, 0, 40.5f, 0);

                // The two arms open outward from radius 44.5, so the arrowhead points at the dial
                // centre.
                g.DrawLine(fdPen2, 44.5f, 0, 44.5f + arrowWidth, -arrowHeight);
                g.DrawLine(fdPen2, 44.5f, 0, 44.5f + arrowWidth, arrowHeight);

                g.Restore(oldState);


                // The flex readout shares the top band with the REV caption, so it is hidden in
                // reverse.
                if (!IsReverse)
                {
                    RectangleF fdRect = new RectangleF(50, 1, 50, 12);
                    // "00.0" pads to two integer digits, e.g. 5 shows as "05.0".
                    if (IsFlexActive)
                        g.DrawString(string.Format("{0:00.0}", FlexPercent), smallFont, Palette.greenBrush, fdRect, alignRight);
                    else
                        g.DrawString("---.-", smallFont, Palette.greenBrush, fdRect, alignRight);
                }
            }


            if (IsReverse)
            {
                StringFormat s = new StringFormat();
                s.Alignment = StringAlignment.Center;
                RectangleF athrRect = new RectangleF(50, 0, 50, 12);
                // Orange while IsReverseArmed is set, green otherwise.
                g.DrawString("REV", normalFont2, IsReverseArmed ? Palette.orangeBrush : Palette.greenBrush, athrRect, s);


            }


            if (IsEngineFailed)
            {
                StringFormat s = new StringFormat();
                s.Alignment = StringAlignment.Center;
                RectangleF eng_fail = new RectangleF(20, 45, 70, 12);
                g.DrawString("ENG FAIL", normalFont2, Palette.orangeBrush, eng_fail, s);


            }

            if (IsCrossBleed)
            {
                StringFormat s = new StringFormat();
                s.Alignment = StringAlignment.Center;
                // This box runs past the right edge of the 100-unit grid and overlaps the top band
                // used by the REV and flex texts.
                RectangleF eng_fail = new RectangleF(42, 0, 70, 12);
                g.DrawString("X-BLD", normalFont2, Palette.magentaBrush, eng_fail, s);


            }

            // Drawn last so the overlay covers every gauge element.
            DrawOverlay(g, panel.GetOverlayState());
        }



    }


    /// <summary>
    /// Single-line strip showing "TAT", the rounded temperature and a status text on a 100×10
    /// logical grid.
    /// </summary>
    sealed class TatGauge : DisplayBase
    {
        double _tat = 0;
        string _taxt = null;
        CockpitPanelBase panel;
        /// <summary>
        /// Picks one of two fixed layouts: caption at x 66 with status at x 29, or caption at x 10
        /// with status at x 45.
        /// </summary>
        bool _captionLocated = false;

        Pen mhiInnerPen = new Pen(Palette.orangeBrush, 0.7f);

        Font captionFont = new Font(DisplayForm.DisplayFont, 8, GraphicsUnit.Pixel);
        Font smallFont = new Font(DisplayForm.DisplayFont, 9, GraphicsUnit.Pixel);


        public TatGauge(CockpitPanelBase panel, bool captionLocated)
        {
            this.panel = panel;
            _captionLocated = captionLocated;
            DoubleBuffered = true;
        }

        public double TatCelsius
        {
            get
            {
                return _tat;
            }
            set
            {
                if (_tat == value)
                    return;

                _tat = value;
                needsRedraw = true;

            }
        }



        public string StatusText
        {
            get
            {
                return _taxt;
            }
            set
            {
                if (_taxt == value)
                    return;

                _taxt = value;
                needsRedraw = true;

            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            DisplayForm.instance.ApplyTextQuality(g);

            g.ScaleTransform(
                Width / (float)100, // Convert to a scaling factor in the x direction
                Height / (float)10);      // Convert to a scaling factor in the y direction


            g.Clear(Palette.tftBackground);

            StringFormat s = new StringFormat();

            s.LineAlignment = StringAlignment.Center;

            RectangleF labelRect;
            if (_captionLocated)
                labelRect = new RectangleF(66, 1f, 30f, 10f);
            else
                labelRect = new RectangleF(10, 1, 90, 10);


            g.DrawString("TAT", captionFont, Palette.blueBrush, labelRect, s);



            // The sign test uses the unrounded value, so -0.3 gives "0c" while 0.3 gives "+0c";
            // Math.Round rounds halves to even, so 2.5 gives "+2c".
            string text = (TatCelsius >= 0 ? "+" : "") + ((int)Math.Round(TatCelsius)) + "c";


            // The value starts 12.5 units right of the caption and one unit lower.
            labelRect.X += 12.5f;


            g.DrawString(text, smallFont, Brushes.White, labelRect.X, labelRect.Y + 1);

            // Reuses the rectangle for the status slot; its Y and Height stay as set above.
            labelRect.X = _captionLocated ? 29 : 45 ;

            labelRect.Width = 44;

            s.Alignment = StringAlignment.Center;


            // Only the exact text "A/T LIM" counts as a warning.
            bool warn = _taxt == "A/T LIM";

            // Frame inset 7 units on each side and 2 shorter than the status rectangle.
            if (warn) g.DrawRectangle(mhiInnerPen, labelRect.X + 7, labelRect.Y, labelRect.Width - 14, labelRect.Height - 2);

            g.DrawString(_taxt, captionFont, warn ? Palette.orangeBrush : Palette.greenBrush, labelRect, s);


            DrawOverlay(g, panel.GetOverlayState());

        }
    }
}
