/*
 * Draws parts of the navigation display onto a Graphics supplied by the caller: a vertical
 * deviation scale with an optional RNP/ANP readout, a range arc, turn-prediction arcs, a compass
 * rose with range rings and the route map, a line of FMC performance text, and a course line with
 * ticks. Temporary translations and rotations are undone with the opposite call, so each method
 * leaves the caller's transform as it found it. DrawCompassRose runs the map step: it draws a
 * speed readout, the rings and labels, then the route clipped to the outer ring, then
 * DrawMapStatus and DrawPerformanceText. The methods share the isCompact layout flag, Efis mode
 * and zoom, and the pens, fonts and paths held on the class.
 */
using System;
using System.Drawing;
using ObdeTro;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using BeldaLor;

namespace Gauges {
    internal sealed partial class NavigationDisplay : DisplayBase {
        /// <summary>
        /// Draws nothing unless the EFIS is in APP mode and GlideSlopeDeviation is a number.
        /// </summary>
        private void DrawVerticalDeviationScale(Graphics g, float centerY) {
            // The RNP layout is on when setup item ND_RNP_REPLACE_ADF is non-zero; it adds a band,
            // a filled pointer and an RNP/ANP readout.
            bool isInhibited = 0 != DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.ND_RNP_REPLACE_ADF);
            if (Efis.mode != EFIS.EfisModeEnum.APP || double.IsNaN(GlideSlopeDeviation))
                return;
            // The compact layout moves every x coordinate in this method 8 units left.
            int magXOffset = isCompact? 8 : 0;
            float fpaOffset = (float)GlideSlopeDeviation;
            // Clamping to ±200 and then dividing by 20 keeps the pointer within ±10 units of
            // centerY, the span of the end ticks. For example, a deviation of 100 becomes 5, so
            // the pointer sits at centerY - 5; positive deviation moves it up.
            if (fpaOffset > 200)
                fpaOffset = 200;
            else if (fpaOffset < -200)
                fpaOffset = -200;
            fpaOffset /= 20;
            fpaOffset = centerY- fpaOffset;

            using(GraphicsPath p = new GraphicsPath()) {
                // Black backing shape behind the scale, so map content does not show through it.
                p.AddLines(new PointF[]{
                new PointF(92-magXOffset, centerY-13),
                new PointF(100-magXOffset, centerY-15),
                new PointF(100-magXOffset, centerY+13),
                new PointF(92-magXOffset, centerY+13),
                new PointF(92-magXOffset, centerY-10)});
                g.FillPath(Brushes.Black, p);
            }

            if (isInhibited) {
                // The band spans the pointer position ± AnpLimit/40 and is clamped to y 66..86.
                // With centerY 76, deviation 0 and AnpLimit 200, it runs from 71 to 81.
                float maxFPA = (float)(centerY - GlideSlopeDeviation / 20d - AnpLimit / 40d);
                if (maxFPA < 66)
                    maxFPA = 66;
                if (maxFPA > 86)
                    maxFPA = 86;
                float minFPA = (float)(centerY - GlideSlopeDeviation / 20d + AnpLimit / 40d);
                if (minFPA > 86)
                    minFPA = 86;
                if (minFPA < 66)
                    minFPA = 66;

                // Bracket: short stubs at each band end, joined by a vertical line just right of
                // the axis.
                g.DrawLines(GlideSlopeOutlinePen, new PointF[]{
                    new PointF(95-magXOffset, maxFPA), new PointF(96.25f-magXOffset, maxFPA),
                    new PointF(96.25f-magXOffset, minFPA), new PointF(95-magXOffset, minFPA)
                });
            }
            // Scale axis from centerY - 10 to centerY + 10, with end ticks and a longer centre
            // tick.
            g.DrawLine(AxisPen, 95 - magXOffset, centerY - 10, 95 - magXOffset, centerY + 10);
            g.DrawLine(AxisPen, 93 - magXOffset, centerY - 10, 95 - magXOffset, centerY - 10);
            g.DrawLine(AxisPen, 92 - magXOffset, centerY, 95 - magXOffset, centerY);
            g.DrawLine(AxisPen, 93 - magXOffset, centerY + 10, 95 - magXOffset, centerY + 10);
            // Moves the origin to the pointer position so clipPath can be drawn in its own
            // coordinates. The pointer is filled only in the RNP layout and outlined in both
            // layouts.
            g.TranslateTransform(95.25f - magXOffset, fpaOffset);
            if (isInhibited)
                g.FillPath(Palette.tftBackgroundBrush, clipPath);
            g.DrawPath(GlideSlopeOutlinePen, clipPath);
            g.TranslateTransform(-95.25f + magXOffset, -fpaOffset);
            // Past 50 the pointer has moved more than 2.5 units, so the rounded magnitude is also
            // printed. It goes at the bottom of the box for negative deviation and at the top for
            // positive.
            if (Math.Abs(GlideSlopeDeviation) > 50d) {
                RectangleF r = new RectangleF(88 - magXOffset, centerY - 14, 9, 28);
                StringFormat a = new StringFormat();
                a.Alignment = StringAlignment.Far;
                a.LineAlignment = GlideSlopeDeviation < 0 ? StringAlignment.Far : StringAlignment.Near;
                g.DrawString(Math.Round(Math.Abs(GlideSlopeDeviation)).ToString(), scaleFont2, Brushes.White, r, a);
            }
            if (isInhibited) {
                // Green while AnpLimit is below CourseSetting, orange otherwise. CourseSetting is
                // shown as the RNP value and AnpLimit as the ANP value.
                Brush brush = AnpLimit < CourseSetting ? Palette.greenBrush : Palette.orangeBrush;
                // The 11-high box holds the RNP label at the top and the CourseSetting value at
                // the bottom.
                RectangleF r2 = new RectangleF(88 - magXOffset, centerY - 5 - 0.25f, 7, 11);
                StringFormat a2 = new StringFormat();
                a2.Alignment = StringAlignment.Far;
                a2.LineAlignment = StringAlignment.Near;
                g.DrawString("RNP", scaleFont2, brush, r2, a2);
                a2.LineAlignment = StringAlignment.Far;
                g.DrawString(string.Format("{0:00}", CourseSetting), scaleFont2, brush, r2, a2);
                // Moving Y down 2.5 and cutting 5 from the height shrinks the box equally at both
                // ends. The ANP value and label are then drawn just inside the RNP pair.
                r2.Y += 2.5f;
                r2.Height -= 5;
                a2.LineAlignment = StringAlignment.Near;
                g.DrawString(string.Format("{0:00}", AnpLimit), scaleFont2, brush, r2, a2);
                a2.LineAlignment = StringAlignment.Far;
                g.DrawString("ANP", scaleFont2, brush, r2, a2);
            }
        }
        /// <summary>
        /// Draws nothing when RangeArc is zero or negative. Otherwise the ellipse's top edge sits
        /// RangeArc × range scale above the origin.
        /// </summary>
        private void DrawTurnArc(Graphics g) {
            if (RangeArc <= 0d)
                return;
            float zoomDeg = (float)(RangeArc * ComputeRangeScale());
            RectangleF r = new RectangleF(-30, -zoomDeg, 60, 60);
            greenPen.Color = Palette.green;
            try {
                // GDI+ measures angles clockwise from +x, with y pointing down. Sweeping 60° from
                // 240 draws the top of the ellipse, 30° either side of straight up.
                g.DrawArc(greenPen, r, 240, 60);
            }
            catch {
            }
        }

        /// <summary>
        /// Not drawn in APP or VOR mode. It shows which FMC is in use, then the two values 26.5
        /// units to the right.
        /// </summary>
        private void DrawPerformanceText(Graphics g, float x, float y) {
            if (Efis.mode == EFIS.EfisModeEnum.APP || Efis.mode == EFIS.EfisModeEnum.VOR)
                return;
            g.DrawString("FMC " + (IsLeftFmc ? "L" : "R"), labelFont, Palette.greenBrush, x, y);
            x += 26.5f;
            if (BaroCorrection != 0d && !Efis.verticalTrack) {
                // Both values are green while AltitudeSetting is below BaroCorrection and orange
                // otherwise; the "RNP   ANP" caption above them uses the same colour.
                Brush b = AltitudeSetting < BaroCorrection ? Palette.greenBrush : Palette.orangeBrush;
                string w = string.Format("{0:0.00}   {1:0.00}", BaroCorrection, AltitudeSetting);
                g.DrawString(w, labelFont, b, x, y);
                if (!Efis.verticalTrack) {
                    g.DrawString("RNP   ANP", labelFont, b, x+1.4f, y-3);
                }
            }
        }

        /// <summary>
        /// Arcs are drawn only when the magnitude exceeds 1 and ground speed exceeds 50.
        /// </summary>
        private void DrawTurnRadiusArcs(Graphics g) {
            double speed = NormalizeHeading(BankAngle);
            try {
            if (Math.Abs(speed) > 1d && GroundSpeed > 50d) {
                double a;
                double num = util.turnRadius(GroundSpeed, speed, out a);
                // The segment count follows the zoom: 3 above 20, 2 at exactly 20, and 1 below.
                int multi = Efis.zoom > 20 ? 3 : Efis.zoom == 20 ? 2 : 1;
                // Each segment sweeps 30·a degrees, and segment k starts k·30·a degrees along.
                // When there is more than one segment, the first two are shortened by a quarter of
                // the total. For example, a = 1 with three segments gives starts 0, 30 and 60 and
                // sweeps 7.5, 7.5 and 30.
                double diameter = 30 * multi * a;
                float nullage = (float)(30d * a);
                float size = Math.Abs((float)(num * 2d * ComputeRangeScale()));
                RectangleF bounds;
                float arc = (float)diameter / multi;
                float borderSize = multi > 1 ? (float)diameter / 4 : 0;
                // The sign of a picks the side. The circle lies left of the origin, starting at
                // 0°, or right of it, starting at 180°. Either way the arc begins at the origin,
                // and a negative sweep keeps the border arithmetic consistent.
                if (diameter < 0d) {
                    bounds = new RectangleF(-size, -size * 0.5f, size, size);
                    g.DrawArc(AxisPen, bounds, 0, arc - borderSize);
                    if (multi > 1)
                        g.DrawArc(AxisPen, bounds, nullage, arc - borderSize);
                    if (multi > 2)
                        g.DrawArc(AxisPen, bounds, nullage * 2, arc);
                }
                else {
                    bounds = new RectangleF(0, -size * 0.5f, size, size);
                    g.DrawArc(AxisPen, bounds, 180, arc - borderSize);
                    if (multi > 1)
                        g.DrawArc(AxisPen, bounds, 180 + nullage, arc - borderSize);
                    if (multi > 2)
                        g.DrawArc(AxisPen, bounds, 180 + 2 * nullage, arc);
                }
            }
            }
            catch {
            }
        }

        private void DrawCompassRose(Graphics g) {
            StringFormat w = new StringFormat();
            g.Save();
            if (isCompact)
                DrawSpeedAndDistance(g, -5);
            else
                DrawSpeedReadout(g);
            RectangleF r;
            GraphicsPath gp = new GraphicsPath();
            // Outer ring radius in display units, from the range scale times the zoom.
            float sizeH = ComputeRangeScale() * Efis.zoom;
            gp.AddEllipse(new RectangleF(-sizeH, -sizeH, 2 * sizeH, 2 * sizeH));

            // Moves the origin to the centre of the rose at (50, 50); the ring labels below are
            // placed relative to it.
            g.TranslateTransform(50, 50);
            w.Alignment = w.LineAlignment = StringAlignment.Center;
            g.DrawEllipse(AxisPen, new RectangleF(-sizeH, -sizeH, 2 * sizeH, 2 * sizeH));
            r = new RectangleF(-5, -sizeH - 2.5f, 10, 5);
            g.FillRectangle(Palette.tftBackgroundBrush, r);
            g.DrawString(Efis.zoom.ToString(), scaleFont, Brushes.White, r, w);

            // Mirrors the 5-high label box across the centre. With radius 40 the top box starts at
            // -42.5 and the mirrored box at 37.5, so each box is centred on the ring.
            r.Y = -r.Y - 5;
            g.FillRectangle(Palette.tftBackgroundBrush, r);
            g.DrawString(Efis.zoom.ToString(), scaleFont, Brushes.White, r, w);

            sizeH *= 0.5f;
            g.DrawEllipse(AxisPen, new RectangleF(-sizeH, -sizeH, 2 * sizeH, 2 * sizeH));

            r.Y = sizeH - 2.5f;
            g.FillRectangle(Palette.tftBackgroundBrush, r);
            g.DrawString((Efis.zoom / 2).ToString(), scaleFont, Brushes.White, r, w);
            r.Y = -r.Y - 5;
            g.FillRectangle(Palette.tftBackgroundBrush, r);
            g.DrawString((Efis.zoom / 2).ToString(), scaleFont, Brushes.White, r, w);

            // "N" sits 7 units above the outer ring, and "S" is mirrored below it. "W" and "E" are
            // centred 5 units outside the ring on the left and right.
            r.Y = -ComputeRangeScale() * Efis.zoom - 7;
            g.DrawString("N", scaleFont, Palette.greenBrush, r, w);

            g.TranslateTransform(2f, -47.4f);
            g.DrawPath(greenFinePen, northArrowPath);
            g.TranslateTransform(-2f, 47.4f);

            r.Y = -r.Y - 5;
            g.DrawString("S", scaleFont, Palette.greenBrush, r, w);
            r.Y = -2.5f;
            r.X = -ComputeRangeScale() * Efis.zoom - 10;
            g.DrawString("W", scaleFont, Palette.greenBrush, r, w);
            r.X = -r.X - 10;
            g.DrawString("E", scaleFont, Palette.greenBrush, r, w);

            // The route is drawn clipped to gp, the outer ring's ellipse. Restoring state
            // afterwards removes the clip before the later labels are drawn.
            GraphicsState state = g.Save();
            g.SetClip(gp);
            bool isAltitude = !routeRenderer.DrawMap(g, 0, Track, Distance, ComputeRangeScale(), Labels, WaypointLatitudes, Deviation, Altitude, WaypointLongitudes, this);
            g.Restore(state);
            g.Save();
            // When DrawMap returns false, an orange boxed "MAP" label is drawn just above the
            // centre.
            if (isAltitude) {
                r = new RectangleF(-5, -8.75f, 10, 4);
                w.Alignment = w.LineAlignment = StringAlignment.Center;
                g.DrawRectangle(labelBorderPen, r.X, r.Y, r.Width, r.Height);
                r.Y += 0.3f;
                g.DrawString("MAP", LabelFont, Palette.orangeBrush, r, w);
            }

            g.Restore(state);
            DrawMapStatus(g, -50, 10, null);
            DrawPerformanceText(g, -35, 47);
        }
        internal void DrawHeadingIndicator(Graphics g, float headingOffset) {
            // Draws nothing when the heading status flag is FW or FT.
            if (HeadingStatus == Zentenor429.DataFlags.FW || HeadingStatus == Zentenor429.DataFlags.FT) {
                return;
            }
            if (Efis.centerMode) {
                // In centre mode, two segments are drawn above and below the centre, 14 to 35
                // units out, with crossbars at 17.5. They are rotated by the offset; the rotation
                // is undone before the ticks.
                float headOffset = (float)(BarometerInHg - BarometerSetting + headingOffset);
                g.RotateTransform((float)headOffset);
                g.DrawLine(AxisPen, 0, -14, 0, -35);
                g.DrawLine(AxisPen, -1, -17.5f, 1, -17.5f);
                g.DrawLine(AxisPen, 0, 14, 0, 35);
                g.DrawLine(AxisPen, -1, 17.5f, 1, 17.5f);

                g.RotateTransform((float)(-headOffset));
                if (!HideTickMarks) {
                    int step = 1;
                    // Ticks at one quarter, one half and three quarters of courseLineLength above
                    // the origin, each 2 units wide.
                    g.DrawLine(AxisPen, step * -1, -courseLineLength * 0.75f, step, -courseLineLength * 0.75f);
                    g.DrawLine(AxisPen, step * -1, -courseLineLength / 2, step, -courseLineLength / 2);
                    g.DrawLine(AxisPen, step * -1, -courseLineLength / 4, step, -courseLineLength / 4);
                }
            }
            else {
                float TOffset = 0;
                // When heading is unavailable, the line and ticks are rotated by BarometerInHg -
                // BarometerHpa, and the rotation is reversed afterwards.
                if (!IsHeadingAvailable) {
                    TOffset = (float)(BarometerInHg - BarometerHpa);
                    g.RotateTransform(TOffset);
                }
                g.DrawLine(AxisPen, 0, 0, 0, -courseLineLength);
                if (!HideTickMarks) {
                    int step = 1;
                    g.DrawLine(AxisPen, step * -1, -courseLineLength * 0.75f, step, -courseLineLength * 0.75f);
                    g.DrawLine(AxisPen, step * -1, -courseLineLength / 2, step, -courseLineLength / 2);
                    g.DrawLine(AxisPen, step * -1, -courseLineLength / 4, step, -courseLineLength / 4);
                }
                if (!IsHeadingAvailable) {
                    g.RotateTransform(-TOffset);
                }
            }
        }
    }
}
