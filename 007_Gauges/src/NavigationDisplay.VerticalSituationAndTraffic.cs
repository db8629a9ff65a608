/*
 * Draws two parts of the navigation display with GDI+: a vertical-situation panel that plots
 * altitude against distance ahead, and a ring of range marks around the current origin.
 * DrawVerticalSituation picks the altitude scale from the zoom level and stores it in ScaleRange
 * before anything is drawn. It then draws the axes, the terrain profile, the route's vertical
 * constraints and the aircraft-related markers. Coloured profile segments go through
 * DrawColoredLine, which uses ColorForAltitude, and the terrain bars get their heights from
 * InterpolateProfileAltitude. Several shared pens (VnavPen, WaypointPen, ProfilePen) are
 * recoloured while drawing, so each use sets the colour it needs first.
 */
using ObdeTro;
using BeldaLor;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Gauges
{
    internal sealed partial class NavigationDisplay : DisplayBase
    {
        /// <summary>
        /// Works in a local frame 74 units wide and 30 high. Distances go through ValueToRadius and
        /// altitudes in feet through ScaleToPosition. The clip region is changed three times so
        /// that each layer draws only inside its band.
        /// </summary>
        private void DrawVerticalSituation(Graphics g)
        {
            // The translate and clip calls below change the Graphics object; the matching Restore
            // at the end returns it to the caller as it was.
            GraphicsState gstate = g.Save();

            int maxHLine, step;
            // Any zoom value not listed uses the largest scale. For example, zoom 5 gives ticks
            // every 500 ft up to 2500 ft, and zoom 40 gives ticks every 2000 ft up to 11000 ft.
            if (Efis.zoom == 5) { maxHLine = 2500; step = 500; }
            else if (Efis.zoom == 10) { maxHLine = 3100; step = 500; }
            else if (Efis.zoom == 20) { maxHLine = 5500; step = 1000; }
            else if (Efis.zoom == 40) { maxHLine = 11000; step = 2000; }
            else if (Efis.zoom == 80) { maxHLine = 22000; step = 4000; }
            else { maxHLine = 44000; step = 8000; }

            int height = 30;
            int width = 74;

            int offset = 0;
            ScaleRange[0] = -100;
            ScaleRange[1] = maxHLine;
            // Shifts the scale up in whole steps so the aircraft stays on the panel. Example: zoom
            // 10 (maxHLine 3100, step 500) and Altitude 5100 give (5100-3100)/500 = 4, so the
            // offset is (2+4)*500 = 3000 and the range becomes -100..6100 plus 3000, i.e.
            // 2900..6100.
            if (Altitude > maxHLine)
            {
                offset = 2 + (int)Math.Round((Altitude - maxHLine) / step);
                offset = offset * step;
                ScaleRange[0] += offset;
                ScaleRange[1] += offset;
            }

            // Moves the origin to the panel's top-left corner; every coordinate below is relative
            // to it.
            g.TranslateTransform(12, 66);

            Rectangle bgRect = new Rectangle(0, 0, width, height);
            // heightRect is the plotting area right of the altitude labels; speedRect and distRect
            // are the gray label strips along the left and bottom edges.
            Rectangle heightRect = new Rectangle(13, 4, 60, height - 10);
            Rectangle speedRect = new Rectangle(0, 4, 13, height - 4);
            Rectangle distRect = new Rectangle(4, height - 6, 70, 6);
            RectangleF altRect = new RectangleF(0, 0.5f, 12, 4);

            g.FillRectangle(Palette.tftBackgroundBrush, bgRect);
            g.FillRectangle(Palette.grayBrush, speedRect);
            g.FillRectangle(Palette.grayBrush, distRect);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Center;
            g.DrawString(DistanceNm.ToString(), LabelFont, Palette.magentaBrush, altRect, format);

            // height scale
            for (int i = 0; i < 6; i++)
            {
                // Ticks start 100 ft above the bottom of the scale, which is 0 ft when unshifted.
                // With zoom 5 the six ticks are 0, 500, ... 2500 ft, and only 0, 1000 and 2000 are
                // labelled.
                int hLine = (int)(ScaleRange[0] + 100 + i * step);
                float vPos = ScaleToPosition(hLine);
                g.DrawLine(AxisPen, 10, vPos, 13, vPos);
                RectangleF textRect = new RectangleF(-0.5f, vPos - 1.6f, 10.5f, 5);
                if (i % 2 == 0)
                    g.DrawString(hLine.ToString(), LabelFont, Brushes.White, textRect, format);
            }
            g.DrawRectangle(AxisPen, bgRect);

            // distance scale
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            for (int j = 0; j < 5; j++)
            {
                // Spans half the zoom distance in quarters. Example: zoom 20 gives ticks at 0,
                // 2.5, 5, 7.5 and 10, with labels on 0, 5 and 10.
                float dist = Efis.zoom * 0.5f * j / 4.0f;
                float hPos = ValueToRadius(dist);
                g.DrawLine(AxisPen, hPos, height - 6, hPos, height - 5);
                if (j % 2 == 0)
                {
                    RectangleF textRect = new RectangleF(hPos - 4, height - 5, 8, 5);
                    g.DrawString(dist.ToString(), LabelFont, Brushes.White, textRect, format);
                }
            }

            // planned VS profile and cleared altitudes
            g.SetClip(heightRect);
            // The terrain profile is only fetched when IsFirstOfficerSide is true. Otherwise it
            // stays null and the whole profile block is skipped.
            VerticalProfile actVerticalProfile = IsFirstOfficerSide ? TerrainRenderer.Instance.GetProfile(Efis.zoom, IncludeProfileData) : null;
            if (actVerticalProfile != null)
            {
                float actXPos = 0, actYPos = 0;

                // Distance from the profile's reference point to the aircraft; subtracting it
                // below makes each profile point relative to the aircraft's position.
                double dist = util.distance(actVerticalProfile.lat, actVerticalProfile.lon, Latitude, Longitude);

                // Cleared Altitudes
                for (int i = 0; i < actVerticalProfile.data.Length; i += 2)
                {
                    float x = (float)(actVerticalProfile.data[i] - dist);
                    // Profile data is read as (distance, height) pairs. Dividing the height by
                    // 0.3048 converts metres to feet so it matches the feet-based altitude scale.
                    float y = actVerticalProfile.data[i + 1] * 1 / 0.3048f;
                    // The first point has no predecessor, so it gets a level line from -50 to 0 at
                    // its height instead of a segment.
                    if (i > 0)
                        DrawColoredLine(g, actXPos, actYPos, x, y);
                    else
                        DrawColoredLine(g, -50, y, 0, y);

                    actXPos = x;
                    actYPos = y;
                }

                // Planned Descent/Climb Profile
                int mark = 0;
                // Fills the terrain as ten vertical bars from the bottom of the scale up to the
                // interpolated height. Because hPos only increases, mark lets each search resume
                // at the segment found last time.
                for (int i = 0; i < 10; i++)
                {
                    float hPos = i * Efis.zoom / 10f;
                    DrawColoredLine(g, hPos, ScaleRange[0], hPos, InterpolateProfileAltitude(actVerticalProfile, hPos + (float)dist, ref mark) / 0.3048f);
                }
            }

            // clip to VSD
            heightRect.Y -= 4;
            // Extends the clip 4 units upward so waypoint labels drawn at y = 1 are not cut off.
            heightRect.Height += 4;
            g.SetClip(heightRect);

            // vnav profile
            if (Route != null && Route.actRoute != null && IsFirstOfficerSide)
            {
                // Only route items with a vnavAlt value are kept; includeInVSD is checked per item
                // below.
                List<RouteItem> routeItems = Route.actRoute.Where(x => x.vnavAlt != null).ToList();

                for (int i = 0; i < routeItems.Count; i++)
                {
                    RouteItem item = routeItems[i];
                    if (item.includeInVSD)
                    {
                        double dist = util.distance(Latitude, Longitude, item.lat, item.lon);
                        if (item.label != null)
                        {
                            float hPos = ValueToRadius((float)dist);
                            Brush brush = item.activeWaypoint ? Palette.magentaBrush : Brushes.White;
                            RectangleF textRect = new RectangleF(hPos - 10, 1, 20, 7);
                            format.LineAlignment = StringAlignment.Near;
                            g.DrawString(item.label, LabelFont, brush, textRect, format);
                            Pen pen = VnavPen;
                            Color color = item.activeWaypoint ? Palette.magenta : Color.White;
                            // VnavPen and WaypointPen are shared objects, so setting the colour
                            // here also affects later draws until it is set again.
                            WaypointPen.Color = color;
                            pen.Color = color;
                            g.DrawLine(WaypointPen, hPos, 8, hPos, height);
                            if (item.vnavAltType != AlttypeEnum.NONE && item.alt != null)
                            {
                                float vPos = ScaleToPosition(item.vnavAlt.Value);
                                if (item.isRunway)
                                {
                                    // draw glide path tunnel
                                    double verticalFactor = Math.Tan(item.glideAngle * Math.PI / 180) * 6076.11549;
                                    // The glide path starts 10 nm nearer the aircraft than the
                                    // runway point and 10 nm worth of height above vnavAlt, then
                                    // runs down to the runway point.
                                    float startPoint = ValueToRadius((float)(dist - 10));
                                    float endPoint = ScaleToPosition((float)(item.vnavAlt.Value + 10.0 * verticalFactor));
                                    g.DrawLine(PathPen, startPoint, endPoint, hPos, vPos);
                                    // Screen angle of that glide path line in degrees, passed to
                                    // DrawPointer so the 500 ft and 1000 ft pointers lie along it.
                                    float tunnelSlope = (float)(Math.Atan((vPos - endPoint) / (hPos - startPoint)) * 180 / Math.PI);
                                    g.DrawLine(VnavBarPen, hPos, vPos, ValueToRadius((float)dist + 3), vPos);

                                    // draw 500ft lines in white (to emphasize excessive altitudes)
                                    startPoint = ValueToRadius((float)(dist - 500 / verticalFactor));
                                    VnavPen.Color = Color.White;
                                    DrawPointer(g, VnavPen, startPoint, ScaleToPosition(item.vnavAlt.Value + 500.0f), tunnelSlope);

                                    // draw 1000ft threshold aligned to end of glide path tunnel color orange
                                    startPoint = ValueToRadius((float)(dist - 1000 / verticalFactor));
                                    VnavPen.Color = Palette.orange;
                                    DrawPointer(g, VnavPen, startPoint, ScaleToPosition(item.vnavAlt.Value + 1000.0f), tunnelSlope);
                                }

                                format.LineAlignment = StringAlignment.Far;
                                g.DrawString(item.vnavAltString, LabelFont, brush, textRect, format);
                                Pen wlpen = VnavPen;
                                Pen wpen = WaypointPen;
                                // The runway branch leaves VnavPen white or orange, so the
                                // waypoint colour is set again before the constraint arrows are
                                // drawn.
                                color = item.activeWaypoint ? Palette.magenta : Color.White;
                                wpen.Color = color;
                                wlpen.Color = color;

                                // if above‚this belongs to a waypoint, draw an little upside-down arrow above
                                if (item.vnavAltType == AlttypeEnum.AT || item.vnavAltType == AlttypeEnum.ABOVE)
                                {
                                    g.DrawLines(VnavPen, new PointF[] {  new PointF(hPos, vPos),
                                                                           new PointF(hPos - 1, vPos - 2),
                                                                           new PointF(hPos + 1, vPos - 2),
                                                                           new PointF(hPos, vPos) });
                                }

                                // if below‚this belongs to a waypoint, draw an little arrow below
                                if (item.vnavAltType == AlttypeEnum.AT || item.vnavAltType == AlttypeEnum.BELOW)
                                {
                                    g.DrawLines(VnavPen, new PointF[] {  new PointF(hPos, vPos),
                                                                           new PointF(hPos - 1, vPos + 2),
                                                                           new PointF(hPos + 1, vPos + 2),
                                                                           new PointF(hPos, vPos) });
                                }
                            }
                        }
                    }
                }
            }

            // Widens the clip to the whole panel width and returns it to its original top and
            // height, so the markers in the left strip (x 11 to 25) are visible.
            heightRect.X = 0;
            heightRect.Width = 74;
            heightRect.Y += 4;
            heightRect.Height -= 4;
            g.SetClip(heightRect);

            // runway shape
            float vPosRW = ScaleToPosition((float)FuelFlow);
            // The marker and its optional line are only drawn when the scaled FuelFlow value gives
            // a y position greater than 0.
            if (vPosRW > 0)
            {
                g.DrawLines(greenPen, new PointF[] { new PointF(15, vPosRW),
                                                   new PointF(13, vPosRW - 1),
                                                   new PointF(13, vPosRW + 1),
                                                   new PointF(15, vPosRW) });
                if (!HideAltitudeLine)
                    g.DrawLine(AltitudeLinePen, 15, vPosRW, width, vPosRW);
            }

            // FPA
            float vPosFPA = ScaleToPosition((float)SelectedAltitude);
            // Keeps this marker at the top edge of the plotting area instead of letting it leave
            // the clip when its value is above the scale.
            if (vPosFPA < 4) vPosFPA = 4; 
            g.DrawLines(PathPen,  new PointF[] {new PointF(13, vPosFPA - 1.5f),
                                                new PointF(13, vPosFPA + 1.5f),
                                                new PointF(11, vPosFPA + 1.5f),
                                                new PointF(11, vPosFPA + 1.2f),
                                                new PointF(13, vPosFPA),
                                                new PointF(11, vPosFPA - 1.2f),
                                                new PointF(11, vPosFPA - 1.5f),
                                                new PointF(13, vPosFPA - 1.5f) });
            g.DrawLine(TargetAltitudePen, 13, vPosFPA, width, vPosFPA);

            // aircraft shape
            float vPosAC = ScaleToPosition((float)Altitude);
            ProfilePen.EndCap = LineCap.Square;
            ProfilePen.Color = Color.White;
            float size = 2.2f;
            float acEndX = 17.5f - size;
            g.DrawLines(markerPen, new PointF[] { new PointF(acEndX, vPosAC),
                                               new PointF(25 - size, vPosAC),
                                               new PointF(acEndX, vPosAC - 2),
                                               new PointF(acEndX, vPosAC) });

            // flight path marker
            if (!double.IsNaN(CrossTrackError) && GroundSpeed > 100)
            {
                // Ground travel in feet per minute. CrossTrackError divided by it gives feet of
                // altitude change per foot flown. Example: GroundSpeed 120 and CrossTrackError
                // -800 give -400 ft per nm, so with zoom 10 the line ends 4000 ft below the
                // aircraft.
                double feet_per_min = 6076.11549 * GroundSpeed / 60;

                double delta = CrossTrackError / feet_per_min;
                g.DrawLine(WindPen, ValueToRadius(0), vPosAC, ValueToRadius(Efis.zoom), ScaleToPosition((float)(Altitude + Efis.zoom * delta * 6076.11549)));
            }

            // draw track line at 0 longitudinal distance
            g.DrawLine(AxisPen, ValueToRadius(0), vPosAC, (float)(ValueToRadius(Efis.zoom / 4f) * Math.Cos(DecisionHeight * Math.PI / 180)), ScaleToPosition((float)(Altitude + Efis.zoom * 0.24 * Math.Sin(DecisionHeight * Math.PI / 180) * 6076.11549)));
            
            // Undoes the translation and clipping set above.
            g.Restore(gstate);
        }

        /// <summary>
        /// Linear interpolation of the profile height at dist, searching the (distance, height)
        /// pairs from index mark onward. On success mark is moved to the matching segment. Heights
        /// stay in the profile's own units; the caller converts them to feet.
        /// </summary>
        private float InterpolateProfileAltitude(VerticalProfile actVerticalProfile, float dist, ref int mark)
        {
            for (int i = actVerticalProfile.data.Length, j = mark; j < i; j += 2)
            {
                if (j + 3 < i)
                {
                    // Matches a segment whose distances enclose dist, whether they ascend or
                    // descend. Both tests are strict on one side, so deltaDist is never zero.
                    // Example: points (2, 100) and (4, 300) with dist 3 give slope 100 and a
                    // result of 200.
                    if ((actVerticalProfile.data[j] <= dist && actVerticalProfile.data[j + 2] > dist) || (actVerticalProfile.data[j] >= dist && actVerticalProfile.data[j + 2] < dist))
                    {
                        // interpolate
                        float deltaHeight = actVerticalProfile.data[j + 3] - actVerticalProfile.data[j + 1];
                        float deltaDist = actVerticalProfile.data[j + 2] - actVerticalProfile.data[j];
                        float slope = deltaHeight / deltaDist;
                        mark = j;
                        return actVerticalProfile.data[j + 1] + (slope * (dist - actVerticalProfile.data[j]));
                    }
                }
            }
            // Also returned when dist lies before mark or beyond the last pair, so such bars reach
            // height 0.
            return 0;
        }

        /// <summary>
        /// Input is terrain height minus aircraft altitude in feet. For example, -300 gives green,
        /// 0 gives orange and 2500 gives red; the boundaries -250 and 2000 count toward the lower
        /// colour.
        /// </summary>
        private Color ColorForAltitude(float vsOverHeight)
        {
            if (vsOverHeight <= -250) return Palette.green;
            else if (vsOverHeight <= 2000) return Palette.orange;
            else return Palette.red;
        }

        /// <summary>
        /// Draws a segment between two (distance, height-in-feet) points, split wherever its height
        /// relative to the aircraft crosses -250 ft or 2000 ft, so each piece gets its own
        /// ColorForAltitude colour.
        /// </summary>
        private void DrawColoredLine(Graphics g, float distOut, float heightAirfield, float distIn, float heightAirfieldIn)
        {
            try
            {
                float deltaOut = (float)(heightAirfield - Altitude);
                float deltaIn = (float)(heightAirfieldIn - Altitude);

                Color outCol = ColorForAltitude(deltaOut);
                Color inCol = ColorForAltitude(deltaIn);

                // A level segment always has equal colours and returns here, which is also why the
                // slope division below never divides by zero.
                if (outCol == inCol)
                {
                    ProfilePen.Color = outCol;
                    g.DrawLine(ProfilePen, ValueToRadius(distOut), ScaleToPosition(heightAirfield), ValueToRadius(distIn), ScaleToPosition(heightAirfieldIn));
                    return;
                }

                // different colors: divide in segments at color boundaries
                float slope = (distIn - distOut) / (heightAirfieldIn - heightAirfield);
                float heightClip, actDelta;
                // Walks from the outer end toward the inner end one boundary at a time until
                // heightClip reaches deltaIn. Example: deltaOut -500 and deltaIn 2500 give three
                // pieces: -500 to -250 green, -250 to 2000 orange, 2000 to 2500 red.
                do
                {
                    if (deltaOut > deltaIn)
                    {
                        if (deltaOut > 2000) heightClip = 2000;
                        else if (deltaOut > -250) heightClip = -250;
                        else heightClip = deltaIn;

                        if (heightClip < deltaIn)
                            heightClip = deltaIn;

                        // Adding 1 (or subtracting 1 in the other branch) picks the colour on the
                        // deltaOut side of the boundary, which is the colour of the piece just
                        // drawn.
                        ProfilePen.Color = ColorForAltitude(heightClip + 1);
                    }
                    else
                    {
                        if (deltaOut < -250) heightClip = -250;
                        else if (deltaOut < 2000) heightClip = 2000;
                        else heightClip = deltaIn;

                        if (heightClip > deltaIn)
                            heightClip = deltaIn;

                        ProfilePen.Color = ColorForAltitude(heightClip - 1);
                    }


                    actDelta = heightClip - deltaOut;
                    float distOutAct = distOut + slope * actDelta;
                    float heightAirfieldAct = heightClip + (float)Altitude;
                    g.DrawLine(ProfilePen, ValueToRadius(distOut), ScaleToPosition(heightAirfield), ValueToRadius(distOutAct), ScaleToPosition(heightAirfieldAct));
                    distOut = distOutAct;
                    heightAirfield = heightAirfieldAct;
                    deltaOut = heightClip;
                } while (heightClip != deltaIn);
            }
            catch
            { }
        }

        /// <summary>
        /// Draws twelve range marks 30° apart around the current origin, at a radius of three times
        /// ComputeRangeScale(). Circles sit at the four axis positions and small squares at the
        /// eight in-between positions.
        /// </summary>
        private void DrawTraffic(Graphics g)
        {
            // Nothing is drawn without an Efis, when both Efis.traffic and ShowTraffic are false,
            // at zoom above 80, or when TcasVisible is false.
            if (Efis == null || ((!Efis.traffic) && !ShowTraffic) || Efis.zoom > 80 || !TcasVisible)
                return;

            float dist = (float)(3f * ComputeRangeScale());

            float diameter = 1;
            float radius = diameter * 0.5f;

            g.DrawEllipse(TrafficPen, dist - radius, 0 - radius, diameter, diameter);
            g.DrawEllipse(TrafficPen, -dist - radius, 0 - radius, diameter, diameter);
            g.DrawEllipse(TrafficPen, 0 - radius, dist - radius, diameter, diameter);
            g.DrawEllipse(TrafficPen, 0 - radius, -dist - radius, diameter, diameter);

            // With the frame turned 45°, the angles -15° and +15° and their mirrored and swapped
            // copies land at 30°, 60°, 120°, 150°, 210°, 240°, 300° and 330°.
            g.RotateTransform(45);
            diameter = 0.5f;
            radius = diameter * 0.5f;

            for (int i = 1; i <= 2; i++)
            {
                double r = ((-45 + i * 30) * Math.PI / 180);
                float ve = (float)(Math.Sin(r) * dist);
                float ho = (float)(Math.Cos(r) * dist);

                g.DrawRectangle(TrafficPen, ve - radius, ho - radius, diameter, diameter);
                g.DrawRectangle(TrafficPen, -ve - radius, -ho - radius, diameter, diameter);
                g.DrawRectangle(TrafficPen, ho - radius, ve - radius, diameter, diameter);
                g.DrawRectangle(TrafficPen, -ho - radius, -ve - radius, diameter, diameter);
            }
            // Turns the frame back so the caller's transform is left as it was.
            g.RotateTransform(-45);
        }
    }
}
