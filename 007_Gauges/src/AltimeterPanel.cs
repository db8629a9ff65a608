/*
 * Draws an altitude tape with a vertical speed scale beside it onto a double-buffered WinForms
 * control, reading QNH, unit and minimums settings from the parent PrimaryFlightDisplay's
 * efisData. Callers update the property setters, which set needsRedraw only when a value really
 * changes. OnPaint then runs PaintContent inside a try block that logs any exception. PaintContent
 * maps the control onto a 25 by 100 logical space, draws the altitude column or its failure flag,
 * shifts right for the vertical speed column or its flag, and finally draws the parent's overlay.
 * The four number wheels are chained in the constructor and all read TapeAltitude.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

using BeldaLor;

namespace Gauges
{
    /// <summary>
    /// Logical coordinates run one unit per 10 ft on the tape, with y growing downward and y = 0 at
    /// the current TapeAltitude.
    /// </summary>
    internal sealed class AltimeterPanel : DisplayBase
    {
        /// <summary>
        /// Source of efisData (QNH, metres, minimums type), DrawFailureFlag and the overlay state
        /// used during painting.
        /// </summary>
        PrimaryFlightDisplay parentReference;

        /// <summary>
        /// Public field, so assigning it does not set needsRedraw; it feeds only the magenta
        /// readout above the tape and its metric line, while the tape, wheels and readout box use
        /// TapeAltitude.
        /// </summary>
        public double altitude;

        /// <summary>
        /// Altitude that positions the tape, the target box, the minimums marker, the
        /// selected-altitude bug and the wheels.
        /// </summary>
        double tapeAltitude;
        /// <summary>
        /// Feet per minute; converted to a needle position by ILS_scale.
        /// </summary>
        double verticalSpeed;
        double selectedAltitude;
        double verticalSpeedBug;
        double targetAltitude;
        double minimumsAltitude;

        bool showVerticalSpeedBug;
        bool showAltitudeTrend;
        bool showSelectedAltitude;
        bool showTapeFrame;
        bool altitudeAlert;
        bool showAltitudeDisagree;
        bool isWarning;
        bool minimumsActive;
        bool showMinimums;

        /// <summary>
        /// Outline of the readout box, with a pointer tip at (2.5, 0) aimed at the tape's centre
        /// line.
        /// </summary>
        GraphicsPath qnhBoxPath;
        /// <summary>
        /// Gray background of the vertical speed scale, spanning x 13 to 22 and y -26 to 26 before
        /// the VSI translation.
        /// </summary>
        GraphicsPath ldgAltPath;
        /// <summary>
        /// Selected-altitude bug: a box from x -1 to 4.5 with a notch cut into its left edge at y =
        /// 0.
        /// </summary>
        GraphicsPath arrowPath;

        //Number Wheels
        NumberWheel nWheel20;
        /// <summary>
        /// Each wheel after nWheel20 gets the previous wheel in its constructor, so the chain runs
        /// from nWheel20 up to nWheel10000.
        /// </summary>
        NumberWheel nWheel200;
        NumberWheel nWheel1000;
        NumberWheel nWheel10000;

        /// <summary>
        /// fontSpeed2 and fontSpeed3 are both 3 px; fontSpeed2 is used only for the VSI scale
        /// digits.
        /// </summary>
        Font fontSpeed2 = new Font(DisplayForm.DisplayFont, 3f, GraphicsUnit.Pixel);

        Font fontSpeed3 = new Font(DisplayForm.DisplayFont, 3f, GraphicsUnit.Pixel);
        Font fontSpeed4 = new Font(DisplayForm.DisplayFont, 4.5f, GraphicsUnit.Pixel);
        Font fontSpeedUnit = new Font(DisplayForm.DisplayFont, 3.5f, GraphicsUnit.Pixel);
        Font fontStdUnitMea = new Font(DisplayForm.DisplayFont, 2.7f, GraphicsUnit.Pixel);
        Font fontStdUnitM = new Font(DisplayForm.DisplayFont, 3.5f, GraphicsUnit.Pixel);
        Font fontAltiMea = new Font(DisplayForm.DisplayFont, 4.1f, GraphicsUnit.Pixel);
        Font fontAlti = new Font(DisplayForm.DisplayFont, 4.4f, GraphicsUnit.Pixel);
        Font fontQnh = new Font(DisplayForm.DisplayFont, 5.6f, GraphicsUnit.Pixel);
        Font fontQnhUnit = new Font(DisplayForm.DisplayFont, 5f, GraphicsUnit.Pixel);
        Font fontStd = new Font(DisplayForm.DisplayFont, 4.8f, GraphicsUnit.Pixel);

        /// <summary>
        /// ApsaltPen is shared by the tape ticks, several outlines and the VSI ticks, and its
        /// EndCap is changed during painting, so the cap persists from one paint to the next.
        /// </summary>
        Pen ApsagsPen = new Pen(Palette.magentaBrush, 0.4f);
        Pen ApsaltPen = new Pen(Color.White, 0.3f);
        Pen ApsmidPen = new Pen(Color.White, 0.9f);
        Pen ldgAltOrangePen = new Pen(Palette.orange, 0.3f);
        Pen ldgAltGreenPen = new Pen(Palette.green, 0.3f);
        Pen altDisAgreePen = new Pen(Color.White, 0.5f);
        Pen qnhPen = new Pen(Color.White, 0.5f);
        Pen minimumsPen = new Pen(Palette.orangeBrush, 0.3f);
        Pen altPen = new Pen(Palette.magenta, 0.2f);
        /// <summary>
        /// Drawn in the background colour at 1 unit width around the readout box, so it masks tape
        /// marks next to the box edges before the visible outline goes on top.
        /// </summary>
        Pen speedoutlinePen = new Pen(Palette.tftBackground, 1f);

        //Tapes
        int[] speedTape = new int[] { 0, 500, 1000, 1500, 2000, 4000, 6000 };

        //Alti 
        Zentenor429.DataFlags altiStatus = Zentenor429.DataFlags.FW;

        //Vsi Needle
        Zentenor429.DataFlags vsStatus = Zentenor429.DataFlags.FW;


        /// <summary>
        /// Only the wheel fonts and the paths need setup here; the failure statuses start as FW, so
        /// both failure flags show until real statuses arrive.
        /// </summary>
        public AltimeterPanel(PrimaryFlightDisplay parentReference)
        {
            // Necessary to speed up drawing

            DoubleBuffered = true;

            // Kept for use in PaintContent; a null reference would throw there, and OnPaint would
            // log the exception instead of drawing.
            this.parentReference = parentReference;

            Font wheelFontSmall = new Font(DisplayForm.DisplayFont, 4, FontStyle.Regular, GraphicsUnit.Pixel);
            Font wheelFontLarge = new Font(DisplayForm.DisplayFont, 6, FontStyle.Regular, GraphicsUnit.Pixel);

            // The wheel arguments are passed through to NumberWheel unchanged; only nWheel10000
            // uses ZeroTypeEnum.Skip.
            nWheel20 = new NumberWheel(wheelFontSmall, null, 10, 10, 2, NumberWheel.ZeroTypeEnum.Full, 10f, -4f, 4f, 8f, Palette.green);
            nWheel200 = new NumberWheel(wheelFontSmall, nWheel20, 100, 1, 1, NumberWheel.ZeroTypeEnum.Full, 8.4f, -4f, 3f, 8f, Palette.green);
            nWheel1000 = new NumberWheel(wheelFontLarge, nWheel200, 1000, 1, 1, NumberWheel.ZeroTypeEnum.Full, 5.5f, -4.8f, 3.2f, 9f, Palette.green);
            nWheel10000 = new NumberWheel(wheelFontLarge, nWheel1000, 10000, 1, 1, NumberWheel.ZeroTypeEnum.Skip, 3.2f, -4.8f, 3f, 9f, Palette.green);

            // Every wheel moves down by the same 1.4 units so the group stays aligned inside the
            // readout box.
            nWheel10000.shiftY(1.4f); nWheel1000.shiftY(1.4f); nWheel200.shiftY(1.4f); nWheel20.shiftY(1.4f); nWheel10000.hashYOffset = -1f;

            qnhPen.StartCap = LineCap.Round;

            qnhBoxPath = new GraphicsPath();
            // The points go clockwise from the top right corner and close back on it, and the
            // notch at the left forms the pointer.
            qnhBoxPath.AddLines(new PointF[] { new PointF(14f, -5f), new PointF(14f, 5f), new PointF(3.5f, 5f), new PointF(3.5f, 1f), new PointF(2.5f, 0f), new PointF(3.5f, -1f), new PointF(3.5f, -5f), new PointF(14f, -5f) });

            ldgAltPath = new GraphicsPath();
            ldgAltPath.AddLines(new PointF[] { new PointF(15f, -6f), new PointF(15f, 6f), new PointF(13f, 8f), new PointF(13f, 26f), new PointF(17f, 26f), new PointF(22f, 11f), new PointF(22f, -11f), new PointF(17f, -26f), new PointF(13f, -26f), new PointF(13f, -8f), new PointF(15f, -6f) });

            arrowPath = new GraphicsPath();
            arrowPath.AddLines(new PointF[] { new PointF(-1f, -5f), new PointF(4.5f, -5f), new PointF(4.5f, 5f), new PointF(-1f, 5f), new PointF(-1f, 1f), new PointF(0f, 0f), new PointF(-1, -1f), new PointF(-1f, -5f) });

            altDisAgreePen.EndCap = LineCap.Square;
        }

        #region Properties

        /// <summary>
        /// Both status setters compare with the current value first, so repeated identical statuses
        /// do not force a repaint.
        /// </summary>
        public Zentenor429.DataFlags AltitudeStatus
        {
            get { return altiStatus; }
            set
            {
                if (AltitudeStatus == value) return;
                altiStatus = value;
                needsRedraw = true;
            }
        }
        public Zentenor429.DataFlags VerticalSpeedStatus
        {
            get { return vsStatus; }
            set
            {
                if (VerticalSpeedStatus == value) return;
                vsStatus = value;
                needsRedraw = true;
            }
        }

        public bool ShowVerticalSpeedBug
        {
            get
            {
                return showVerticalSpeedBug;
            }
            set
            {
                if (showVerticalSpeedBug == value) return;
                showVerticalSpeedBug = value;
                needsRedraw = true;
            }
        }

        public bool ShowAltitudeDisagree
        {
            get
            {
                return showAltitudeDisagree;
            }
            set
            {
                if (showAltitudeDisagree == value) return;
                showAltitudeDisagree = value;
                needsRedraw = true;
            }
        }

        public bool IsWarning
        {
            get
            {
                return isWarning;
            }
            set
            {
                if (isWarning == value) return;
                isWarning = value;
                needsRedraw = true;
            }
        }

        public bool MinimumsActive
        {
            get
            {
                return minimumsActive;
            }
            set
            {
                if (minimumsActive == value) return;
                minimumsActive = value;
                needsRedraw = true;
            }
        }

        public bool ShowTapeFrame
        {
            get
            {
                return showTapeFrame;
            }
            set
            {
                if (showTapeFrame == value) return;
                showTapeFrame = value;
                needsRedraw = true;
            }
        }

        public bool AltitudeAlert
        {
            get
            {
                return altitudeAlert;
            }
            set
            {
                if (altitudeAlert == value) return;
                altitudeAlert = value;
                needsRedraw = true;
            }
        }

        public bool ShowMinimums
        {
            get
            {
                return showMinimums;
            }
            set
            {
                if (showMinimums == value) return;
                showMinimums = value;
                needsRedraw = true;
            }
        }

        public bool ShowAltitudeTrend
        {
            get
            {
                return showAltitudeTrend;
            }
            set
            {
                if (showAltitudeTrend == value) return;
                showAltitudeTrend = value;
                needsRedraw = true;
            }
        }

        public bool ShowSelectedAltitude
        {
            get { return showSelectedAltitude; }
            set
            {
                if (ShowSelectedAltitude == value) return;
                showSelectedAltitude = value;
                needsRedraw = true;
            }
        }

        public double TapeAltitude
        {
            get
            {
                return tapeAltitude;
            }
            set
            {
                // The comparison uses values rounded to one decimal: with 100.0 stored, setting
                // 100.04 is ignored and the old value stays, while 100.06 rounds to 100.1 and is
                // stored. The other double setters below follow the same rule, so a getter can lag
                // its last set by up to about 0.05.
                if (Math.Round(tapeAltitude, 1) == Math.Round(value, 1)) return;
                tapeAltitude = value;
                needsRedraw = true;
            }
        }

        public double TargetAltitude
        {
            get
            {
                return targetAltitude;
            }
            set
            {
                if (Math.Round(targetAltitude, 1) == Math.Round(value, 1)) return;
                targetAltitude = value;
                needsRedraw = true;
            }
        }

        public double MinimumsAltitude
        {
            get
            {
                return minimumsAltitude;
            }
            set
            {
                if (Math.Round(minimumsAltitude, 1) == Math.Round(value, 1)) return;
                minimumsAltitude = value;
                needsRedraw = true;
            }
        }

        public double SelectedAltitude
        {
            get
            {
                return selectedAltitude;
            }
            set
            {
                if (Math.Round(selectedAltitude, 1) == Math.Round(value, 1)) return;
                selectedAltitude = value;
                needsRedraw = true;
            }
        }

        public double VerticalSpeed
        {
            get
            {
                return verticalSpeed;
            }
            set
            {
                if (Math.Round(verticalSpeed, 1) == Math.Round(value, 1)) return;
                verticalSpeed = value;
                needsRedraw = true;
            }
        }

        public double VerticalSpeedBug
        {
            get
            {
                return verticalSpeedBug;
            }
            set
            {
                if (Math.Round(verticalSpeedBug, 1) == Math.Round(value, 1)) return;
                verticalSpeedBug = value;
                needsRedraw = true;
            }
        }

        #endregion Properties		

        /// <summary>
        /// Converts feet per minute to a y offset on the VSI, with climbs going up (negative y).
        /// Within ±2000 the scale is 9 units per 1000; from 2000 to 6000 it is 1.5 units per 1000;
        /// beyond 6000 it stays at ±24. Examples: 1000 gives -9, 4000 gives -18 - 3 = -21, 6000
        /// gives -24, and -8000 gives 24.
        /// </summary>
        double ILS_scale(double x)
        {
            x /= 1000;
            if (x > 6)
                return -24;
            if (x < -6)
                return 24;
            if (x > 2)
                return -18 - ((x - 2) * 6 / 4);
            if (x < -2)
                return 18 + ((-x - 2) * 6 / 4);
            return -x * 18 / 2;
        }

        /// <summary>
        /// A failure inside PaintContent is logged, and the rest of that frame is not drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                PaintContent(e);
            }
            catch (Exception ex)
            {
                Startup.LogException(ex);
            }
        }

        void PaintContent(PaintEventArgs e)
        {
            // Runs inside the try block, so exceptions from the base paint are logged as well.
            base.OnPaint(e);

            // Metric readout box that sits just above the altitude readout box (y -8 to -5).
            RectangleF MTRrec = new RectangleF(3.5f, -8f, 10.5f, 3f);

            Graphics g = e.Graphics;
            DisplayForm.instance.ApplyTextQuality(g);

            StringFormat som = new StringFormat();

            g.Clear(Palette.tftBackground);

            // Scale first, then translate: since the translation is prepended it is in logical
            // units. Example: a 250 by 1000 px control gives 10 px per unit, with the origin at
            // pixel (20, 500).
            g.ScaleTransform(Width / 25f, Height / 100f);
            g.TranslateTransform(2, 50);

            // FW replaces the whole altitude column with a flag; every other status, NCD included,
            // draws the full tape.
            switch (AltitudeStatus)
            {
                //Display "ALT"
                case Zentenor429.DataFlags.FW:
                    parentReference.DrawFailureFlag(g, "A\nL\nT", 1);
                    break;

                //Normal behaviour
                default:
                    RectangleF machWindowPos = new RectangleF(0, -46, 11, 5.2f);
                    if (ShowTapeFrame)
                    {
                        g.DrawRectangle(altDisAgreePen, machWindowPos.X, machWindowPos.Y, machWindowPos.Width, machWindowPos.Height);
                    }


                    // Reuses the frame rectangle as a narrower text box, so the thousands digits
                    // end right-aligned and the hundreds start a little further left.
                    machWindowPos.Width = 7f; machWindowPos.Height += 0.3f; machWindowPos.X -= 0.8f; machWindowPos.Y += 0.4f;
                    som.LineAlignment = StringAlignment.Far;
                    som.Alignment = StringAlignment.Far;
                    // Example: altitude 12345.6 gives "12" in the larger font, and (int)(12345.6 %
                    // 1000) = 345 gives "345" beside it.
                    g.DrawString(string.Format("{0:0}", (int)(altitude / 1000)), fontQnh, Palette.magentaBrush, machWindowPos, som);
                    machWindowPos.X += 5.5f; machWindowPos.Y -= 0.25f; machWindowPos.Width = 7f;
                    som.Alignment = StringAlignment.Near;
                    g.DrawString(string.Format("{0:000}", (int)(altitude % 1000)), fontAlti, Palette.magentaBrush, machWindowPos, som);


                    if (parentReference.efisData.meters)
                    {
                        som.Alignment = StringAlignment.Far;
                        machWindowPos = new RectangleF(0, -51, 11, 4.2f);
                        // Feet to metres: 10000 ft becomes 3048. The width is cut by 2 after
                        // drawing "M", so the number ends to the left of the unit letter.
                        string mach = string.Format("{0:0}", Math.Round(altitude * 0.3048));
                        g.DrawString("M", fontSpeed3, Palette.blueBrush, machWindowPos, som);
                        machWindowPos.Width -= 2f;
                        g.DrawString(mach, fontSpeed3, Palette.magentaBrush, machWindowPos, som);
                    }

                    // Draw QNH display

                    RectangleF rectangle_qnh = new RectangleF(0, 42, 15, 5);

                    // Inches show as two decimals (29.92 becomes "29.92"); millibars use a minimum
                    // of three digits (1013 becomes "1013").
                    string qnhNumber = string.Format(parentReference.efisData.qnhInches ? "{0:00.00}" : "{0:000}", parentReference.efisData.qnhInches ? parentReference.efisData.qnhInch : parentReference.efisData.qnhMillibar);
                    // This format string has no placeholder, so the value argument is ignored and
                    // the result is the literal "IN" or "HPA".
                    string qnhUnit = string.Format(parentReference.efisData.qnhInches ? "IN" : "HPA", parentReference.efisData.qnhInches ? parentReference.efisData.qnhInch : parentReference.efisData.qnhMillibar);

                    som.Alignment = StringAlignment.Near;
                    som.LineAlignment = StringAlignment.Center;
                    // In STD mode "STD" is centred, and the set QNH is shown in small white text
                    // below the box only when showQNH is set.
                    if (parentReference.efisData.qnhStd)
                    {
                        som.Alignment = StringAlignment.Center;
                        g.DrawString("STD",
                            fontQnhUnit,
                            isWarning ? Palette.orangeBrush : Palette.greenBrush,
                            rectangle_qnh, som);
                        if (parentReference.efisData.showQNH)
                        {
                            g.DrawString(qnhNumber + " " + qnhUnit, fontSpeedUnit, Brushes.White, 1.5f, 47f);
                        }
                    }
                    else
                    {
                        g.DrawString(
                            qnhNumber,
                            fontQnhUnit,
                            parentReference.efisData.qnhStd ? Brushes.White : (isWarning ? Palette.orangeBrush : Palette.greenBrush),
                            rectangle_qnh, som);
                        som.Alignment = StringAlignment.Far;
                        som.LineAlignment = StringAlignment.Center;
                        g.DrawString(
                            qnhUnit,
                            fontSpeedUnit,
                            parentReference.efisData.qnhStd ? Brushes.White : (isWarning ? Palette.orangeBrush : Palette.greenBrush),
                            rectangle_qnh, som);
                    }

                    // The orange frame is offset up by 0.5 to match how the centred text sits in
                    // the box.
                    if (isWarning)
                        g.DrawRectangle(new Pen(Palette.orangeBrush, 0.4f), rectangle_qnh.X, rectangle_qnh.Y - 0.5f, rectangle_qnh.Width, rectangle_qnh.Height);

                    // Altitude tape clip rectangle
                    RectangleF speedTapeClippingRect = new RectangleF(-2f, -40f, 23.5f, 80f);
                    // Clips everything drawn after this to the tape area, so tape marks and bugs
                    // outside ±40 units do not show; the readouts above and below were drawn
                    // before the clip.
                    g.SetClip(speedTapeClippingRect);

                    g.FillRectangle(Palette.grayBrush, 0, -40, 11, 80);

                    // Draw altitude tape values
                    som.LineAlignment = som.Alignment = StringAlignment.Far;
                    int minorEvery = 100;
                    int majorEvery1 = 500;
                    int majorEvery2 = 1000;

                    // Truncates toward the nearest lower hundred for positive altitudes, and
                    // speedStart places that hundred on screen. Example: 12345 gives baseSpeed
                    // 12300 and speedStart 4.5 - 50 = -45.5, so i = 0 marks 12800 at -45.5 and i =
                    // 5 marks 12300 at 4.5.
                    int baseSpeed = ((int)(TapeAltitude / minorEvery)) * minorEvery;
                    float speedStart = (float)(TapeAltitude - baseSpeed) / 10 - 50;
                    // Nine ticks 100 ft apart cover baseSpeed + 500 down to baseSpeed - 300, with
                    // each tick 10 units below the one before.
                    for (int i = 0; i < 9; i++)
                    {
                        int speed = baseSpeed + ((5 - i) * minorEvery);

                        bool isMajor1 = (speed % majorEvery1 == 0);
                        bool isMajor2 = (speed % majorEvery2 == 0);

                        // Multiples of 500 use the thicker pen, and multiples of 1000 also start
                        // 0.5 units further left.
                        g.DrawLine((isMajor1 ? ApsmidPen : ApsaltPen), (isMajor2 ? -0.5f : 0), speedStart, 2.5f, speedStart);
                        // Labels only every 200 ft. The thousands go in a larger font on the left,
                        // and the remainder is padded to three digits: 12400 shows as "12" and
                        // "400".
                        if (speed % 200 == 0)
                        {
                            RectangleF speedLabelRect = new RectangleF(speed > 0 ? 6.5f : 6f, speedStart - 1f, 6f, 3f);

                            int thousands = speed / 1000;
                            if (thousands > 0)
                            {
                                RectangleF speedLabelKrect = new RectangleF(1.2f, speedStart - 3.3f, 6.5f, 5.5f);
                                som.Alignment = StringAlignment.Far;
                                g.DrawString(thousands.ToString(), fontAltiMea, Brushes.White, speedLabelKrect, som);
                            }

                            som.Alignment = StringAlignment.Near;
                            g.DrawString(string.Format("{0:000}", speed % 1000), fontSpeed3, Brushes.White, speedLabelRect, som);

                            if ((speed % 1000) == 0)
                            {
                                g.DrawLine(ApsaltPen, 11, speedStart - 2, 2, speedStart - 2);
                                g.DrawLine(ApsaltPen, 11, speedStart + 2, 2, speedStart + 2);
                            }
                        }
                        speedStart += 10;
                    }
                    if (ShowAltitudeTrend)
                    {
                        // Hatched box at the target altitude.
                        using (Pen qnhStatusATFlexBoxPen = new Pen(Palette.orangeBrush, 0.3f))
                        {
                            // Uses the same scale as the tape, negated because y grows downward.
                            // Example: target 12500 with tape 12345 gives -15.5.
                            float qnhStatusATFlex = (float)(TargetAltitude - TapeAltitude) / -10;
                            using (Brush diagonalHatchBrushWOrangeGray = new HatchBrush(HatchStyle.WideDownwardDiagonal,
                               Palette.orange, Palette.gray))
                            {
                                // Orange line runs from the target up 50 units (500 ft), the
                                // hatched block covers 60 ft below it, and a white line continues
                                // from 500 to 1000 ft above the target.
                                g.DrawLine(qnhStatusATFlexBoxPen, -0.5f, qnhStatusATFlex, -0.5f, qnhStatusATFlex - 50);
                                g.DrawLine(qnhStatusATFlexBoxPen, -0.5f, qnhStatusATFlex, 0, qnhStatusATFlex);
                                g.DrawLine(qnhStatusATFlexBoxPen, 0, qnhStatusATFlex, 11, qnhStatusATFlex);
                                g.FillRectangle(diagonalHatchBrushWOrangeGray, 0, qnhStatusATFlex, 11, 6);
                                qnhStatusATFlexBoxPen.Color = Color.White;
                                g.DrawLine(qnhStatusATFlexBoxPen, -0.5f, qnhStatusATFlex - 50, -0.5f, qnhStatusATFlex - 100);
                            }
                        }
                    }
                    else
                    {
                        RectangleF facaption = new RectangleF(12.7f, 30f, 6, 6);
                        g.DrawString("LDG ALT", fontSpeed3, Palette.orangeBrush, facaption);
                    }

                    //Draw minimums marker
                    if (ShowMinimums)
                    {
                        // Same ft-to-unit scale; a radio minimum draws only the triangle left of
                        // the tape, while the other kind also draws a line across the tape width.
                        float apsaltStatus = (float)(MinimumsAltitude - TapeAltitude) / -10;
                        g.DrawLines(MinimumsActive ? ldgAltOrangePen : ldgAltGreenPen, parentReference.efisData.minimumsIsRadio ? new PointF[] {
                                new PointF(0, apsaltStatus),
                                new PointF(-2,apsaltStatus-2.5f),
                                new PointF(-2,apsaltStatus+2.5f),
                                new PointF(0,apsaltStatus)
                            } : new PointF[] {
                                new PointF(11, apsaltStatus),
                                new PointF(0, apsaltStatus),
                                new PointF(-2,apsaltStatus-2.5f),
                                new PointF(-2,apsaltStatus+2.5f),
                                new PointF(0,apsaltStatus)
                            });
                    }


                    // Clamped to ±40 so a selected altitude off the tape parks the bug at its top
                    // or bottom edge. Example: 15000 with tape 12345 gives -265.5, which becomes
                    // -40.
                    float apsaltStatus2 = (float)(SelectedAltitude - TapeAltitude) / -10;
                    if (apsaltStatus2 > 40)
                        apsaltStatus2 = 40;
                    else if (apsaltStatus2 < -40)
                        apsaltStatus2 = -40;

                    //Draw Selected Alt display
                    ApsagsPen.EndCap = LineCap.Triangle;
                    if (ShowSelectedAltitude)
                    {
                        // The translation is undone right after the path is drawn, because every
                        // later element uses the same transform.
                        g.TranslateTransform(0, apsaltStatus2);
                        g.DrawPath(ApsagsPen, arrowPath);
                        g.TranslateTransform(0, -apsaltStatus2);
                    }

                    ApsaltPen.EndCap = LineCap.Triangle;

                    //Draw altitude readout box
                    g.FillPath(Palette.tftBackgroundBrush, qnhBoxPath);
                    // Background fill and masking outline first; the visible outline on top is
                    // orange under AltitudeAlert, else the frame pen when ShowTapeFrame is set,
                    // else thin white.
                    g.DrawPath(speedoutlinePen, qnhBoxPath);

                    if (parentReference.efisData.meters)
                    {
                        g.FillRectangle(Palette.tftBackgroundBrush, MTRrec);
                        g.DrawRectangle(speedoutlinePen, MTRrec.X, MTRrec.Y, MTRrec.Width, MTRrec.Height);
                    }

                    g.DrawPath(AltitudeAlert ? ldgAltOrangePen : (ShowTapeFrame ? altDisAgreePen : ApsaltPen), qnhBoxPath);

                    if (parentReference.efisData.meters)
                    {
                        g.DrawRectangle(AltitudeAlert ? ldgAltOrangePen : ApsaltPen, MTRrec.X, MTRrec.Y, MTRrec.Width, MTRrec.Height);
                        som.LineAlignment = StringAlignment.Center;
                        som.Alignment = StringAlignment.Far;
                        // The "M" sits at the right edge, and the width is cut by 2 so the metric
                        // value ends before it.
                        MTRrec.Y += 0.4f;
                        g.DrawString("M", fontSpeed3, Palette.blueBrush, MTRrec, som);
                        MTRrec.Width -= 2f;
                        g.DrawString(string.Format("{0:0}", Math.Round(TapeAltitude * 0.3048)), fontSpeed3, Brushes.White, MTRrec, som);
                    }


                    if (ShowAltitudeDisagree)
                    {
                        RectangleF stdcaption = new RectangleF(0.1f, 32, 13, 6);
                        som.LineAlignment = StringAlignment.Center;
                        som.Alignment = StringAlignment.Near;
                        g.DrawString("ALT DISAGREE", fontStdUnitMea, Palette.orangeBrush, stdcaption, som);
                    }
                    //Altitude number wheels
                    nWheel20.paint(g, TapeAltitude);
                    // All wheels get the same TapeAltitude; any carry between them goes through
                    // the chaining set up in the constructor.
                    nWheel200.paint(g, TapeAltitude);
                    nWheel1000.paint(g, TapeAltitude);
                    nWheel10000.paint(g, TapeAltitude);

                    // Clip is removed before the VSI so its scale, which lies outside the tape
                    // rectangle, is not cut off.
                    g.ResetClip();
                    break;
            }

            // Vertical Speed
            switch (VerticalSpeedStatus)
            {
                //Display "VERT"
                case Zentenor429.DataFlags.FW:
                    // The transform still carries the altitude column's scale and origin; the flag
                    // is shifted 16 units right, the live scale only 1.
                    g.TranslateTransform(16, 0);
                    parentReference.DrawFailureFlag(g, "V\nE\nR\nT", 1);
                    break;

                //Normal behaviour
                default:
                    g.TranslateTransform(1, 0);

                    // Draw its background
                    g.FillPath(Palette.grayBrush, ldgAltPath);


                    // Resets the shared pen's cap that the altitude section set to Triangle, so
                    // the VSI ticks get plain ends.
                    ApsaltPen.EndCap = LineCap.NoAnchor;

                    //Draw VSI Ticks
                    foreach (int i in speedTape)
                    {
                        // Each value is drawn mirrored at +status and -status for climb and
                        // descent; 0 is simply drawn twice on the same line.
                        float status = (float)ILS_scale(i);
                        // Values above 500 get a tick starting 0.5 further left, and the 0 tick
                        // runs out to 18.
                        float ticksstart = Math.Abs(i) > 500 ? 15f : 15.5f;
                        float ticksend = i == 0 ? 18f : 16f;
                        g.DrawLine(ApsaltPen, ticksstart, status, ticksend, status);
                        g.DrawLine(ApsaltPen, ticksstart, -status, ticksend, -status);

                        // Only 1000, 2000 and 6000 get digit labels ("1", "2", "6"); every other
                        // value skips to the next loop pass.
                        switch (i)
                        {
                            case 1000:
                            case 2000:
                            case 6000:
                                break;
                            default:
                                continue;
                        }

                        g.DrawString((i / 1000).ToString(), fontSpeed2, Brushes.White, 13f, -status - 1f);
                        g.DrawString((i / 1000).ToString(), fontSpeed2, Brushes.White, 13f, status - 1f);
                    }
                    // NCD keeps the scale visible but hides the bug, needle and digital value.
                    if (VerticalSpeedStatus != Zentenor429.DataFlags.NCD)
                    {
                        if (ShowVerticalSpeedBug)
                        {
                            float selectedVSStatus = Math.Abs(VerticalSpeedBug) > 700d ? 14.5f : 15f;
                            float status2 = (float)ILS_scale(VerticalSpeedBug);
                            g.DrawLine(altPen, selectedVSStatus, status2 - 0.2f, 16.5f, status2 - 0.2f);
                            g.DrawLine(altPen, selectedVSStatus, status2 + 0.2f, 16.5f, status2 + 0.2f);
                        }

                        // Needle runs from the scale at the scaled speed to a fixed point at
                        // (27.54, 0), so its slope shows the rate.
                        g.DrawLine(qnhPen, 15.5f, (float)ILS_scale(VerticalSpeed), 27.54f, 0f);

                        // Below 400 fpm no number is shown. Above it the absolute value is rounded
                        // to 50 and drawn above the scale when climbing or below it when
                        // descending. Example: -1234 gives 24.68, which rounds to 25 and shows as
                        // 1250 near the bottom.
                        if (Math.Abs(VerticalSpeed) >= 400)
                        {
                            float y = ((VerticalSpeed > 0) ? -29f : 27f);
                            int digits = (int)Math.Round(Math.Abs(VerticalSpeed / 50)) * 50;
                            g.DrawString(digits.ToString(), fontStdUnitM, Brushes.White, 12.2f, y);
                        }
                    }

                    break;
            }


            // Drawn last so the overlay sits on top of both columns, using the transform left by
            // the VSI section.
            DrawOverlay(g, parentReference.GetOverlayState());
        }
    }
}
