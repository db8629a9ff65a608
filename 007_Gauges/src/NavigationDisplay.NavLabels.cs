/*
 * Draws the text labels and small symbols of a navigation display. These are the airspeed,
 * ground-speed and distance rows, the bearing pointers and labels for two selectable navaids, a
 * three-line waypoint/time/distance block, and a vertical glide-slope deviation scale in APP mode.
 * Every method reads shared display state (EFIS mode, the route's active leg, flagged data words,
 * Labels) and draws nothing, or a failure flag, when a word is flagged FW. Most transform changes
 * are bracketed by Graphics Save/Restore. DrawSelectorPointer instead rotates back by the same
 * angle.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using BeldaLor;
using ObdeTro;

namespace Gauges
{
    internal sealed partial class NavigationDisplay : DisplayBase
    {
        /// <summary>
        /// Draws two text rows at height dy: distance (or DME) on the top row and TAS on the bottom
        /// row on the left; ETA on the top row and GS on the bottom row on the right. It also draws
        /// a heading/range line with a small arrow lower down.
        /// </summary>
        private void DrawSpeedAndDistance(Graphics g, float dy)
        {
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            RectangleF rect = new RectangleF(13, dy, 20, 8);
            string s;
            GraphicsState state = g.Save();
            // Everything up to the Restore at the end is drawn at 4/3 scale, so all rectangle
            // coordinates here are in scaled units.
            g.ScaleTransform(4.0f / 3.0f, 4.0f / 3.0f);
            sf.LineAlignment = StringAlignment.Far;
            g.DrawString("TAS", labelFont, Brushes.White, rect, sf);

            string xtk = null;
            if (this.Efis.mode == EFIS.EfisModeEnum.MAP || this.Efis.mode == EFIS.EfisModeEnum.PLN)
            {
                // Moves the rectangle past the measured "TAS" label. The shift persists, so the
                // TAS value drawn later also sits right of the label.
                rect.X += g.MeasureString("TAS", labelFont).Width;
                if (this.Route != null)
                {
                    // Empty when there is no active leg, but "NM" is still drawn after it.
                    // Otherwise one decimal, e.g. 12.345 becomes "12.3".
                    string alt = this.Route.activeLeg == null ? "" : string.Format("{0:0.0}", util.distance(Latitude, Longitude, this.Route.activeLeg.lat, this.Route.activeLeg.lon));
                    if (this.Route.activeLeg != null && this.Route.activeLeg.ETA.HasValue)
                    {
                        DateTime eta = this.Route.activeLeg.ETA.Value;
                        // Seconds divided by 6 in integer arithmetic give tenths of a minute:
                        // 14:07:45 becomes "1407.7Z" because 45/6 is 7.
                        xtk = string.Format("{0:00}{1:00}.{2:0}Z", eta.Hour, eta.Minute, (eta.Second) / 6);
                    }
                    sf.LineAlignment = StringAlignment.Near;
                    g.DrawString(alt, LabelFont, Brushes.White, rect, sf);
                    RectangleF rectNM = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height);
                    rectNM.X += g.MeasureString(alt, LabelFont).Width;
                    g.DrawString("NM", labelFont, Brushes.White, rectNM, sf);
                }
            }
            else
            {
                sf.LineAlignment = StringAlignment.Near;
                g.DrawString("DME", labelFont, Brushes.White, rect, sf);
                rect.X += g.MeasureString("DME", labelFont).Width;
                // Raised by 0.4 and then lowered by 0.5, so after the 0.3 below, the TAS row in
                // this mode sits 0.4 lower than the label row. In MAP/PLN it sits only 0.3 lower.
                rect.Y -= 0.4f;
                // The "DME " prefix is stripped because the label was already drawn just before.
                g.DrawString(DmeText.Replace("DME ", ""), LabelFont, Brushes.White, rect, sf);
                rect.Y += 0.5f;
            }
            rect.Y += 0.3f;

            sf.LineAlignment = StringAlignment.Far;
            s = ((int)Math.Round(TrueAirspeed)).ToString();
            g.DrawString(s, LabelFont, Brushes.White, rect, sf);

            // New right-hand column ending at x 65. Far alignment right-aligns the ETA on the top
            // row and GS on the bottom row.
            rect = new RectangleF(20, dy, 45, 8);
            sf.LineAlignment = StringAlignment.Near;
            sf.Alignment = StringAlignment.Far;
            if (xtk != null)
            {
                g.DrawString(xtk, LabelFont, Brushes.White, rect, sf);
            }

            sf.LineAlignment = StringAlignment.Far;
            s = ((int)Math.Round(GroundSpeed)).ToString();
            g.DrawString(s, LabelFont, Brushes.White, rect, sf);
            // Narrowing the rectangle by the number's width puts "GS" right-aligned just left of
            // the number. If the number measures 6, the width drops from 45 to 39.
            rect.Width -= g.MeasureString(s, LabelFont).Width;
            g.DrawString("GS", LabelFont, Brushes.White, rect, sf);

            rect = new RectangleF(8, 85 + dy, 20, 10);
            // Drawn only when Heading is a number, Range is at least 6 and TAS exceeds 101. If
            // util.roundHeading returns 5 and Range is 40, the text reads "005°/40".
            if (!double.IsNaN(Heading) && this.Range >= 6 && TrueAirspeed > 101)
            {
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Near;
                g.DrawString(string.Format("{0:000}\x00B0/{1:0}", util.roundHeading(Heading), (int) Math.Round(this.Range)), LabelFont,
                     Brushes.White, rect, sf);

                if (this.Efis.mode != EFIS.EfisModeEnum.PLN)
                {
                    GraphicsState state3 = g.Save();
                    // The arrow is centred at (15, 80+dy) in its own saved state. It is a shaft
                    // from y 4 to -4 with two head strokes meeting at (0, -4).
                    g.TranslateTransform(15, 80 + dy);
                    g.RotateTransform((float)(Heading + 180 - this.BarometerSetting));
                    g.DrawLine(HeadingPen, 0, 4, 0, -4);
                    g.DrawLine(HeadingPen, -1, -3, 0, -4);
                    g.DrawLine(HeadingPen, 1, -3, 0, -4);
                    g.Restore(state3);
                }
            }
            g.Restore(state);
        }
        /// <summary>
        /// Draws the bearing pointer for navaid no (1 or 2, used as index no-1) by rotating the
        /// current transform. Nothing is drawn when the selector is OFF, when VOR is selected while
        /// the lamp state is set, or when the word is flagged FW or NCD.
        /// </summary>
        private void DrawSelectorPointer(Graphics g, int no, EFIS.EfisSelectorEnum selector, bool vor = false)
        {
            if (selector != EFIS.EfisSelectorEnum.OFF)
            {
                if (selector == EFIS.EfisSelectorEnum.VOR && this.LampStates[no - 1]) return;
                Zentenor429.DataStruct sto = selector == EFIS.EfisSelectorEnum.ADF ? this.AdfValues[no - 1] : this.ZentenorWords[no - 1];
                if (sto.Flag == Zentenor429.DataFlags.FW || sto.Flag == Zentenor429.DataFlags.NCD) return;

                double deg = sto.Value;
                // VOR values are turned by 180; other selectors add BarometerSetting. For example,
                // ADF 30 with a setting of 10 and vor false rotates by 40.
                deg = selector == EFIS.EfisSelectorEnum.VOR ? deg - 180 : deg + BarometerSetting;
                // The color and end cap are set on the shared greenPen and stay on it after this
                // call.
                this.greenPen.Color = selector == EFIS.EfisSelectorEnum.ADF ? Palette.blue : Palette.green;
                this.greenPen.EndCap = no == 1 ? LineCap.Square : LineCap.NoAnchor;

                double ofs = vor ? BarometerSetting : 0d;

                g.RotateTransform((float)(deg - ofs));
                g.DrawPath(this.greenPen, no == 1 ? (vor ? Selector1OffsetPath : Selector1Path) : (vor ? Selector2OffsetPath : Selector2Path));
                // The exact opposite rotation returns the transform to its incoming orientation.
                g.RotateTransform((float)(-deg+ofs));
            }
        }
        /// <summary>
        /// Draws up to three lines in a 12-wide column at (dx, dy): the navaid name, its ident,
        /// and, for VOR only, the DME distance.
        /// </summary>
        private void DrawNavLabel(Graphics g, float dx, float dy, int no, EFIS.EfisSelectorEnum selector)
        {
            if (selector == EFIS.EfisSelectorEnum.VOR && this.LampStates[no - 1]) return;
            if (selector != EFIS.EfisSelectorEnum.OFF)
            {
                Zentenor429.DataStruct sto = this.DmeValues[no - 1];
                Zentenor429.DataStruct crs = selector == EFIS.EfisSelectorEnum.ADF ? this.AdfValues[no - 1] : this.ZentenorWords[no - 1];
                // Only FW counts as failure here. Unlike the pointer, an NCD course still shows
                // the label.
                bool failure = crs.Flag == Zentenor429.DataFlags.FW;
                Color clr = selector == EFIS.EfisSelectorEnum.ADF ? Palette.blue : Palette.green;
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Near;
                sf.FormatFlags = StringFormatFlags.NoWrap;
                RectangleF rect = new RectangleF(dx, dy, 12, 3.5f);
                if (failure)
                {
                    string s = string.Format("{0} {1}", selector == EFIS.EfisSelectorEnum.ADF ? "ADF" : "VOR", no);
                    // The failure flag replaces the whole label.
                    this.Painter.DrawFailureFlag(g, s, rect, 1d);

                    return;
                }

                using (Brush brush = new SolidBrush(clr))
                {
                    string name = string.Format("{0} {1}", selector == EFIS.EfisSelectorEnum.ADF ? "ADF" : "VOR", no);
                    // VOR idents come from Labels[0] and Labels[1]; other selectors use no+1, i.e.
                    // Labels[2] and Labels[3]. So ADF 2 needs at least four entries.
                    string id = this.Labels[selector == EFIS.EfisSelectorEnum.VOR ? no - 1 : no + 1];
                    sf.LineAlignment = StringAlignment.Near;
                    g.DrawString(name, NavFont, brush, rect, sf);
                    rect.Y += 3.5f;
                    sf.LineAlignment = StringAlignment.Center;
                    g.DrawString(id, NavFont, brush, rect, sf);
                    sf.LineAlignment = StringAlignment.Far;

                    // NCD shows "---". Values of 100 or more drop the decimal: 123.4 gives "123"
                    // and 45.67 gives "45.7".
                    if (selector == EFIS.EfisSelectorEnum.VOR && this.DmeValues[no - 1].Flag != Zentenor429.DataFlags.FW)
                    {
                        rect.Y += 3.2f;
                        string range;
                        if (sto.Flag == Zentenor429.DataFlags.NCD) range = "---";
                        else range = string.Format(sto.Value >= 100d ? "{0:0}" : "{0:0.0}", sto.Value);
                        g.DrawString("DME " + range, SmallValueFont, brush, rect, sf);
                    }
                }
            }
        }
        /// <summary>
        /// Draws the mode title at (67, 0) and a three-line block in the rectangle (80, 0, 19, 12).
        /// The block holds a top name, a middle time-like text and a bottom distance. Nothing is
        /// drawn in compact layout.
        /// </summary>
        private void DrawBottomLabels(Graphics g)
        {
            if (this.isCompact) return;
            StringFormat sf1 = new StringFormat();
            sf1.Alignment = StringAlignment.Near;
            if (this.Efis.mode != EFIS.EfisModeEnum.MAP)
            {
                string compLET = this.Efis.mode == EFIS.EfisModeEnum.APP ? ArcModeTitle : RoseModeTitle;
                g.DrawString(compLET, TitleFont, Palette.greenBrush, 67, 0);
            }

            string[] values = new string[] { "", "", "" };
            Brush[] brushes = new Brush[] { Brushes.White, Brushes.White, Brushes.White };
            // MAP shows the placeholders "------Z" and "--- NM" until a route with more than one
            // point exists. With such a route, the top line turns magenta and takes the active
            // leg's label, the bottom takes its distance, and the middle takes its ETA in the same
            // format as the speed row.
            if (this.Efis.mode == EFIS.EfisModeEnum.MAP)
            {
                values[1] = "------Z";
                values[2] = "--- NM";
                if (this.Route != null && this.Route.actRoute != null && this.Route.actRoute.Length > 1)
                {
                    brushes[0] = Palette.magentaBrush;
                    values[0] = (this.Route.activeLeg == null ? "" : this.Route.activeLeg.label);
                    values[2] = (this.Route.activeLeg == null ? values[2] : 
                                string.Format("{0}NM", 
                                    util.formatDistance(util.distance(Latitude, Longitude, this.Route.activeLeg.lat, this.Route.activeLeg.lon))));
                    if (this.Route.activeLeg != null && this.Route.activeLeg.ETA.HasValue)
                    {
                        DateTime eta = this.Route.activeLeg.ETA.Value;
                        values[1] = string.Format("{0:00}{1:00}.{2:0}Z", eta.Hour, eta.Minute, (eta.Second) / 6);
                    }
                }
            }
            else
            {
                values = new string[] { TopLabel, MiddleLabel, DmeText };
            }

            RectangleF rect = new RectangleF(80, 0, 19, 12);
            sf1.LineAlignment = StringAlignment.Near;
            sf1.Trimming = StringTrimming.None;
            sf1.FormatFlags = StringFormatFlags.NoWrap;
            g.DrawString(values[0], RouteFont, brushes[0], rect, sf1);

            sf1.LineAlignment = StringAlignment.Center;

            // Any middle text ending in Z, including the placeholder, is split. The Z is placed
            // one unit before the end of the measured remainder and 0.2 lower.
            if (values[1].EndsWith("Z"))
            {
                // the time zone letter uses a smaller font
                values[1] = values[1].Substring(0, values[1].Length - 1);
                RectangleF rectSec = new RectangleF(rect.X + g.MeasureString(values[1], RouteFont).Width - 1, rect.Y + 0.2f, rect.Width, rect.Height);
                g.DrawString("Z", SmallValueFont, brushes[1], rectSec, sf1);
            }
            g.DrawString(values[1], RouteFont, brushes[1], rect, sf1);

            sf1.LineAlignment = StringAlignment.Far;
            // ZentenorWordIndex is 1-based.
            Zentenor429.DataStruct data = DmeValues[this.ZentenorWordIndex - 1];
            // An FW-flagged DME word replaces the bottom line with a failure flag at (87, 10) in
            // every mode, including the MAP route distance.
            if (data.Flag == Zentenor429.DataFlags.FW)
            {
                GraphicsState state = g.Save();
                g.TranslateTransform(87, 10);
                this.Painter.DrawFailureFlag(g, "DME " + this.ZentenorWordIndex, 1d);
                g.Restore(state);
                g.DrawString("", RouteFont, brushes[2], rect, sf1);
            }
            else
            {
                g.DrawString(values[2], RouteFont, brushes[2], rect, sf1);
            }           
        }
        /// <summary>
        /// Active only in APP mode, with the column 8 units further left in compact layout. A set
        /// GlideSlopeActive shows an orange "G/S" instead of the scale. Its rectangle cancels the
        /// dy translation, so the text centre sits near y 75.3 regardless of dy.
        /// </summary>
        private void DrawGlideSlope(Graphics g, float dy)
        {
            if (this.Efis.mode == EFIS.EfisModeEnum.APP)
            {
                int ofsCompact = this.isCompact ? 8 : 0;
                GraphicsState state3 = g.Save();
                g.TranslateTransform(95 - ofsCompact, dy);
                if (this.GlideSlopeActive)
                {
                    RectangleF rect = new RectangleF(0, -dy + 65, 4, 20);
                    StringFormat sf3 = new StringFormat();
                    sf3.Alignment = sf3.LineAlignment = StringAlignment.Center;
                    rect.Y += 0.3f;
                    
                    g.DrawString("G/S", this.LabelFont, Palette.orangeBrush, rect, sf3);
                }
                else
                {
                    float ddy = 6;
                    float dp = 1.5f;
                    float dp2 = dp / 2;
                    double gs = this.Bearing;
                    if (!double.IsNaN(gs))
                    {
                        double dg = (double)gs;
                        // One unit of Bearing moves the diamond one dot spacing (6). A value of
                        // 1.5 gives an offset of 9, between the first and second dots below
                        // centre.
                        float off = (float)(dg * ddy);
                      
                        GraphicsState state4 = g.Save();
                        g.TranslateTransform(-0.15f, off);
                        // Below 2.4 the diamond is filled. At 2.4 or more, which is past the outer
                        // dot at 12, only its outline is drawn.
                        if (Math.Abs(dg) < 2.4)
                        {
                            g.FillPath(Palette.magentaBrush, this.GlideSlopeDiamondPath);

                        }                        
                        else
                        {                          
                            g.DrawPath(GlideSlopeOutlinePen, this.GlideSlopeDiamondPath);
                        }
                        g.Restore(state4);
                    }
                    g.DrawLine(this.AxisPen, 0, 0, 3, 0);
                    // Four dots of diameter 1.5 at ±6 and ±12 around the centre line. Subtracting
                    // half the diameter centres each circle on its position.
                    g.DrawEllipse(this.AxisPen, 0.5f, -ddy - dp2, dp, dp);
                    g.DrawEllipse(this.AxisPen, 0.5f, (2 * -ddy) - dp2, dp, dp);
                    g.DrawEllipse(this.AxisPen, 0.5f, (1 * ddy) - dp2, dp, dp);
                    g.DrawEllipse(this.AxisPen, 0.5f, (2 * ddy) - dp2, dp, dp);

                }
                g.Restore(state3);
            }
        }        
    }
}
