/*
 * Draws the text readouts of a navigation display: a left status column of map-option labels and
 * coloured warning boxes, a heading/track box with a rotating pointer, a TO/FROM waypoint label,
 * and a ground speed, true airspeed and direction/value line. Each method takes a Graphics and
 * draws at given or fixed coordinates, reading state fields of this class and the flags of
 * CloudLayerRenderer, routeRenderer and Efis. They share labelFont, the Palette brushes and
 * isCompact, which shifts and narrows the layout.
 */
using System;
using System.ServiceModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using BeldaLor;

namespace Gauges
{
    internal sealed partial class NavigationDisplay : DisplayBase
    {
        private void DrawMapStatus(Graphics gfx, float x, float y, string[] mapLabels)
        {
            // In compact layout the whole status column moves 15 units right; every later
            // position, including the right-hand column, is derived from this shifted x.
            x += (isCompact ? 15 : 0);

            int xDis = CloudLayerRenderer.Instance.ViewOffset;
            using (GraphicsPath path = new GraphicsPath())
            {
                // Fills a strip from x-1 to x+8 and y-3 to y+28 with the background brush before
                // any text is drawn, so the labels are painted over it.
                path.AddLines(new PointF[]{
                    new PointF(x - 1, y-3),
                    new PointF(x + 8, y-0.5f),
                    new PointF(x + 8, y + 28),
                    new PointF(x - 1, y + 28),
                    new PointF(x - 1, y)
                });
                gfx.FillPath(Palette.tftBackgroundBrush, path);
            }

            // Every option adds its newline even when off, so each later label keeps a fixed row
            // in the single multiline string drawn below.
            string txt = "";
            if (Efis.mapOptions[3]) txt += "ARPT";
            txt += "\n";
            if (Efis.mapOptions[2]) txt += "WPT";
            txt += "\n";
            if (Efis.mapOptions[1]) txt += "STA";
            txt += "\n";
            if (Efis.mapOptions[6])
            {
                // TERR plus two blank lines fills the same three rows the weather branch or the
                // blank branch would take.
                txt += "TERR\n\n\n";
            }
            else
            {
                if (Efis.mapOptions[0] || (CloudLayerRenderer.DisplayMode == 4 && CloudLayerRenderer.LayerEnabled[11]))
                {
                    if (!CloudLayerRenderer.LayerEnabled[1])
                    {
                        txt += CloudLayerRenderer.ModeLabel + "\n";
                        // Signed offset with a unit letter, e.g. xDis -5 gives "-5", xDis 0 gives
                        // "0", followed by "A" if LayerEnabled[12] is set and "M" otherwise.
                        txt += (xDis > 0 ? "+" : xDis < 0 ? "-" : "") + Math.Abs(xDis) + (CloudLayerRenderer.LayerEnabled[12] ? "A" : "M") + "\n";
                        txt += (CloudLayerRenderer.CloudCoverage != 0 ? "VAR" : "") + "\n";
                    }
                    else
                    {
                        txt += "\n\n\n";
                    }
                }
                else txt += "\n\n\n";
            }
            // TFC appears only when traffic is on and TCAS is neither off nor in test; TA ONLY
            // shares the line after it.
            if (Efis.traffic && !routeRenderer.TcasOff && !routeRenderer.TcasTest)
            {
                txt += "TFC\n";
                if (routeRenderer.TcasTAOnly) txt += "TA ONLY";
            }
            txt += "\n";

            // The warning boxes sit above y at offsets -25, -20, -15 and -8; TERR INHIBIT and the
            // WXR box both use y-15.
            if (hasExcessData) Painter.drawTextbox(gfx, "EXCESS DATA", labelFont, Palette.orangeBrush, x, y-25);
            if (IsArmed && Efis.mapOptions[6]) Painter.drawTextbox(gfx, "TERR INHIBIT", labelFont, Palette.orangeBrush, x, y - 15);

            if (Efis.mapOptions[0] || (CloudLayerRenderer.DisplayMode == 4 && CloudLayerRenderer.LayerEnabled[11]))
            {
                if (CloudLayerRenderer.LayerEnabled[2]) Painter.drawTextbox(gfx, "PWS FAIL", labelFont, Palette.orangeBrush, x, y-20);
                string s = null;
                // FAIL wins over TEST when both flags are set.
                if (CloudLayerRenderer.LayerEnabled[1]) s = "WXR\nFAIL";
                else if (CloudLayerRenderer.LayerEnabled[11]) s = "WXR\nTEST";
                if (s!=null) Painter.drawTextbox(gfx, s, labelFont, Palette.orangeBrush, x, y-15);
                s = null;
                // Only the first set flag, checked from index 3 to 7, is shown.
                if (CloudLayerRenderer.LayerEnabled[3]) s = "RT";
                else if (CloudLayerRenderer.LayerEnabled[4]) s = "ANT";
                else if (CloudLayerRenderer.LayerEnabled[5]) s = "CONT";
                else if (CloudLayerRenderer.LayerEnabled[6]) s = "ATT";
                else if (CloudLayerRenderer.LayerEnabled[7]) s = "WEAK";
                if (s != null) Painter.drawTextbox(gfx, s, labelFont, Palette.cyanBrush, x, y-8);
            }

            gfx.DrawString(txt, labelFont, Palette.blueBrush, x, y);

            RectangleF r = new RectangleF(x, y + 21, 10, 10);
            // Unavailable wins over test, and test over off; the box sits at y+21, below the
            // status text.
            if (routeRenderer.TcasUnavailable) drawTextbox(gfx, "TCAS FAIL", labelFont, Palette.orangeBrush, r);
            else if (routeRenderer.TcasTest)
            {
                r.Width = 15;
                // The test label uses a 3-pixel font and a 15-wide rectangle instead of the
                // 10-wide default.
                drawTextbox(gfx, "TCAS TEST", new Font(DisplayForm.DisplayFont, 3, GraphicsUnit.Pixel), Palette.cyanBrush, r);
            }
            else if (routeRenderer.TcasOff) drawTextbox(gfx, "TCAS OFF", labelFont, Palette.orangeBrush, r);

            int xoff = isCompact ? 20 : 35;
            // Right column x, e.g. x 10 in full layout gives 35 + 50 + 10 = 95; the text is
            // right-aligned inside a 15-wide box from there.
            xoff += (int)(50 + x);
            RectangleF textRect = new RectangleF(xoff, y, 15, 15);
            var strfmt = new StringFormat();
            strfmt.Alignment = StringAlignment.Far;
            strfmt.LineAlignment = StringAlignment.Near;

            string label = "";

            // mapLabels must hold at least three entries; entry 0 only matters as null or not.
            if (mapLabels != null)
            {
                label += (mapLabels[0] != null) ? "OFFSCALE" : "";
                label += "\n";
                label += (routeRenderer.HasRedTraffic || routeRenderer.HasAmberTraffic) ? "TRAFFIC" : "";
                label += "\n";
                // Red when any red traffic exists, otherwise orange, which also covers the
                // OFFSCALE line drawn in the same box.
                drawTextbox(gfx, label, labelFont, routeRenderer.HasRedTraffic ? Palette.redBrush : Palette.orangeBrush, textRect, strfmt);

                label = (mapLabels[1]!=null ? mapLabels[1] : "") + "\n";
                // The later labels step down by 7 and then 4 units from the first box.
                textRect.Y += 7;
                drawTextbox(gfx, label, labelFont, Palette.redBrush, textRect, strfmt);

                label = (mapLabels[2]!=null ? mapLabels[2] : "") + "\n";
                textRect.Y += 4;
                drawTextbox(gfx, label, labelFont, Palette.orangeBrush, textRect, strfmt);
            }

            if (CloudLayerRenderer.LayerEnabled[8] || CloudLayerRenderer.LayerEnabled[9] || CloudLayerRenderer.LayerEnabled[10])
            {
                xoff = isCompact ? 20 : 35;
                xoff += (int)(43 + x);
                RectangleF dirRect = new RectangleF(xoff, y - 23, 15, 15);
                
                var sfmt = new StringFormat();
                sfmt.Alignment = StringAlignment.Far;
                sfmt.LineAlignment = StringAlignment.Near;
                // Orange when LayerEnabled[8] is set, otherwise red for flags 9 or 10.
                drawTextbox(gfx, "WINDSHEAR", labelFont, CloudLayerRenderer.LayerEnabled[8] ? Palette.orangeBrush : Palette.redBrush, dirRect, sfmt);
            }
        }


        private void DrawHeadingReadout(Graphics gfx, float y, bool fpInHSI)
        {
            var sffm = new StringFormat();
            sffm.Alignment = StringAlignment.Center;
            sffm.LineAlignment = StringAlignment.Center;

            RectangleF r = new RectangleF(-6, y - 10, 12, 7);
            float rotation = 0;
            // The pointer is rotated only when fpInHSI is false, by BarometerHpa minus
            // BarometerInHg in degrees.
            if (!fpInHSI) rotation = (float)(BarometerHpa - BarometerInHg);
            // Rounding can give 360, e.g. 359.6, which is shown as 000.
            int headingTrack = (int)Math.Round(BarometerSetting);
            if (headingTrack == 360) headingTrack = 0;

            gfx.DrawLines(markerPen, new PointF[] {
                new PointF(-6, y - 10),
                new PointF(-6, y - 4),
                new PointF(6, y - 4),
                new PointF(6, y-10)
            });

            // The state saved before the rotation is what the Restore below returns to.
            var state = gfx.Save();

            if (IsHeadingValid)
            {
                if (rotation != 0) gfx.RotateTransform(rotation);
                gfx.DrawLines(markerPen, new PointF[] {
                    new PointF(-2, y - 3.8f),
                    new PointF(0, y),
                    new PointF(2, y - 3.8f),
                    new PointF(-2, y - 3.8f)
                });
                if (rotation != 0) gfx.Restore(state);
            }

            RectangleF r2 = new RectangleF(-15, y - 10, 8, 6);
            // For NCD only the HDG failure flag is drawn and the method returns before the number
            // and labels.
            if (HeadingStatus == Zentenor429.DataFlags.NCD)
            {
                state = gfx.Save();
                gfx.TranslateTransform(0, y - 7);
                Painter.DrawFailureFlag(gfx, "HDG", 1);
                gfx.Restore(state);
                state = gfx.Save();
                return;
            }

            // FW shows dashes in place of the three-digit value.
            gfx.DrawString(HeadingStatus == Zentenor429.DataFlags.FW ? "---" : string.Format("{0:000}", headingTrack), headingFont, Brushes.White, r, sffm);

            sffm.Alignment = StringAlignment.Far;
            gfx.DrawString(fpInHSI ? "HDG" : "TRK", LabelFont, Palette.greenBrush, r2, sffm);
            // The MAG or M label goes 22 units (17 compact) right of the HDG/TRK label's
            // rectangle.
            r2.X += isCompact ? 17 : 22;
            sffm.Alignment = StringAlignment.Near;
            gfx.DrawString(isCompact ? "M" : "MAG", LabelFont, Palette.greenBrush, r2, sffm);
        }


        private void DrawWaypointDirection(Graphics gfx, float x, float y)
        {
            // ZentenorWordIndex must be at least 1, or the index falls below the array.
            if (ZentenorWords[ZentenorWordIndex - 1].Flag != Zentenor429.DataFlags.NCD)
            {
                // TO when IsToWaypoint, else FROM when GsArmed, else an empty string.
                gfx.DrawString(IsToWaypoint ? "TO" : GsArmed ? "FROM" : "", LabelFont, Brushes.White, x, y);
            }
        }

        private void DrawSpeedReadout(Graphics gfx)
        {
            string s;

            var sffm = new StringFormat();
            sffm.Alignment = StringAlignment.Near;
            sffm.LineAlignment = StringAlignment.Far;

            var r = new RectangleF(0, 0, 20, 4);
            gfx.DrawString("GS", labelFont, Brushes.White, r, sffm);

            // Each value starts at the measured label width minus 1, so it sits right after its
            // label.
            r.X += gfx.MeasureString("GS", labelFont).Width - 1;

            // Ground speed is shown only when IsFirstOfficerSide; otherwise dashes.
            s = IsFirstOfficerSide ? ((int)Math.Round(GroundSpeed)).ToString() : "---";

            gfx.DrawString(s, LabelFont, Brushes.White, r, sffm);
            r.X += 7.5f;
            gfx.DrawString("TAS", labelFont, Brushes.White, r, sffm);
            r.X += gfx.MeasureString("TAS", labelFont).Width - 1;
            int tasv = (int)Math.Round(TrueAirspeed);
            // True airspeed needs IsCaptainSide and a rounded value of at least 100, e.g. 99.4
            // rounds to 99 and shows "---".
            s = IsCaptainSide ? (tasv < 100 ? "---" : tasv.ToString()) : "---";
            gfx.DrawString(s, LabelFont, Brushes.White, r, sffm);
            r.X = 0;
            r.Y += 4;
            // The second row needs a numeric Heading, Range of at least 6, TrueAirspeed above 101
            // and a valid heading; otherwise dashes appear only when IsReady.
            if (!double.IsNaN(Heading) && Range >= 6 && TrueAirspeed > 101 && IsHeadingValid)
            {
                // Range is rounded to a whole number, e.g. 12.4 shows as 12, after the three-digit
                // rounded Heading.
                gfx.DrawString(string.Format("{0:000}°/{1:0}", util.roundHeading(Heading), (int)Math.Round(Range)), LabelFont, Brushes.White, r, sffm);
                if (Efis.mode != ObdeTro.EFIS.EfisModeEnum.PLN)
                {
                    var state = gfx.Save();
                    gfx.TranslateTransform(5, 15);
                    // The arrow is turned by Heading + 180 - BarometerSetting, e.g. Heading 90 and
                    // BarometerSetting 90 give 180; it is skipped in PLN mode.
                    gfx.RotateTransform((float)(Heading + 180 - BarometerSetting));
                    gfx.DrawLine(HeadingPen, 0, 4, 0, -4);
                    gfx.DrawLine(HeadingPen, -1, -3, 0, -4);
                    gfx.DrawLine(HeadingPen, 1, -3, 0, -4);
                    gfx.Restore(state);
                }
            }
            else if (IsReady) gfx.DrawString("---/--", LabelFont, Brushes.White, r, sffm);
        }
    }
}
