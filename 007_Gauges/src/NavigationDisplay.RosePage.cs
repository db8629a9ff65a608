/*
 * Paints the navigation display. OnPaint scales the control into a 100-unit-high space (60 or 100
 * units wide), clears it, picks the plan, centred or rose page from the EFIS settings, adds the
 * overlay and then updates a smoothed render-load figure. The rose page moves the origin to the
 * rose centre and draws in groups: labels, map and traffic, glide slope, heading scale, course
 * pointer and deviation bar, then status and alert text. Between groups it restores a saved
 * graphics state, so each group starts centred and unrotated.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using ObdeTro;
using BeldaLor;

namespace Gauges
{
    internal sealed partial class NavigationDisplay : DisplayBase
    {
        /// <summary>
        /// Draws the arc-style page; when HeadingStatus is not NO, FT or NCD it returns before the
        /// pointers, range label, map status and alerts.
        /// </summary>
        void DrawRoseDisplay(Graphics g)
        {
            StringFormat format = new StringFormat();
            RectangleF rect;

            // gstate holds the untransformed page, so the alert lines at the end can be drawn in
            // page coordinates.
            GraphicsState gstate = g.Save();
            float offscaleY = courseLineLength;
            string[] trafficList = null;

            if (isCompact)
            {
                DrawSpeedAndDistance(g, -6);
            }
            else
            {
                DrawSpeedReadout(g);
            }

            if (Efis.mode != EFIS.EfisModeEnum.PLN)
            {
                if (Efis.mode == EFIS.EfisModeEnum.VOR)
                    DrawWaypointDirection(g, 60, 87);
                DrawBottomLabels(g);
            }
            if (!isCompact && !HideSymbols)
            {
                if (Efis.efisSelectors[0] != EFIS.EfisSelectorEnum.OFF)
                    DrawNavLabel(g, 0, 90, 1, SelectorStates[0]);
                if (Efis.efisSelectors[1] != EFIS.EfisSelectorEnum.OFF)
                    DrawNavLabel(g, 88, 90, 2, SelectorStates[1]);
            }

            // From here on, coordinates are relative to the rose centre, with negative Y pointing
            // up toward the heading scale.
            g.TranslateTransform(50, offscaleY + 10);

            GraphicsState saveState = g.Save();

            DrawHeadingReadout(g, -courseLineLength, !IsHeadingAvailable);

            bool nocradar;
            if (Efis.mapOptions[6] && IsFirstOfficerSide)
            {
                var graphicState = g.Save();
                g.SetClip(innerPath);
                routeRenderer.RenderMap(g, Latitude, Longitude, BarometerSetting + Deviation, ComputeRangeScale(), Efis.zoom, Altitude, IncludeProfileData);
                g.Restore(graphicState);
            }
            if (IsFirstOfficerSide)
            {
                g.SetClip(arcClipPath);
                // nocradar becomes true when DrawMap returns false; this leads to the MAP placard
                // in MAP mode.
                nocradar = !routeRenderer.DrawMap(g, BarometerSetting + Deviation, Latitude, Longitude, ComputeRangeScale(), Labels, WaypointLatitudes, Deviation, Altitude, WaypointLongitudes, this);
                if (Efis.traffic || ShowTraffic)
                    trafficList = routeRenderer.GetTcasTexts(g, Altitude);
                if (Efis.mode == EFIS.EfisModeEnum.MAP)
                    DrawTurnArc(g);
                // Restoring drops the arc clip, and the state is saved again so later groups still
                // have a centred state to return to.
                g.Restore(saveState);
                saveState = g.Save();

            } else
                nocradar = true;
            if (nocradar && Efis.mode == EFIS.EfisModeEnum.MAP)
            {
                rect = new RectangleF(-5, -courseLineLength / 4 - 10, 10, 4);
                format.Alignment = format.LineAlignment = StringAlignment.Center;
                g.DrawRectangle(labelBorderPen, rect.X, rect.Y, rect.Width, rect.Height);
                rect.Y += 0.3f;
                g.DrawString("MAP", LabelFont, Palette.orangeBrush, rect, format);
            }
            // The translation is undone for the page-positioned glide slope and vertical scale,
            // then applied again at the rose centre.
            g.TranslateTransform(-50, -offscaleY - 10);

            DrawGlideSlope(g, 70);
            DrawVerticalDeviationScale(g, 76);
            g.TranslateTransform(50, offscaleY + 10);

            if (HideTickMarks)
            {
                // The outer ring sweeps 130° from 205° at 0.75 of the course line length; the half
                // and quarter rings are upper semicircles.
                g.DrawArc(AxisPen, new RectangleF(-courseLineLength * 0.75f, -courseLineLength * 0.75f, courseLineLength * 1.5f, courseLineLength * 1.5f), 205, 130);
                g.DrawArc(AxisPen, new RectangleF(- courseLineLength / 2, - courseLineLength / 2, courseLineLength, courseLineLength), 180, 180);
                g.DrawArc(AxisPen, new RectangleF(- courseLineLength / 4, - courseLineLength / 4, courseLineLength / 2, courseLineLength / 2), 180, 180);
            }
            DrawTraffic(g);
            switch (HeadingStatus)
            {
                case Zentenor429.DataFlags.NO:
                case Zentenor429.DataFlags.FT :
                case Zentenor429.DataFlags.NCD:
                    // The scale starts 45° left of BarometerSetting, rounded down to a 5° tick.
                    // For 123: rectangleAngle 78, roseLabel 75, rotateHeading 3, and the -48°
                    // rotation puts tick 75 at 75 - 123 = -48°. The 21 ticks then span 75 to 175.
                    float rectangleAngle = (float) (BarometerSetting - 45 + 360) % 360;
                    float roseLabel = (int) (rectangleAngle / 5) * 5;
                    float rotateHeading = rectangleAngle - roseLabel;
                    g.DrawArc(AxisPen, new RectangleF(-courseLineLength, -courseLineLength, 2 * courseLineLength, 2 * courseLineLength), 225, 90);
                    // For NO and FT the alarm arc and a line are drawn, rotated by the heading
                    // difference between ManualOverrideValue and BarometerSetting.
                    if (HeadingStatus != Zentenor429.DataFlags.NCD)
                    {
                        float deltaHeading = (float)util.headingDelta(ManualOverrideValue, BarometerSetting);
                        g.RotateTransform(deltaHeading);
                        g.DrawPath(PathPen, alarmArcPath);
                        // The line shows when blinking is off, when blinkUntil is unset, or while
                        // the time is still before blinkUntil.
                        if (!IsBlinkEnabled || blinkUntil == DateTime.MinValue || DateTime.Now.CompareTo(blinkUntil) < 0)
                            g.DrawLine(TargetAltitudePen, 0, 0, 0, -courseLineLength);
                        g.RotateTransform(-deltaHeading);
                    }
                    g.RotateTransform(-45 - rotateHeading);
                    rect = new RectangleF(-4, -courseLineLength + 5.5f, 8, 6);
                    format.Alignment = format.LineAlignment = StringAlignment.Center;
                    for (int i = 0; i < 21; i++)
                    {
                        // Ticks on multiples of 10 are 5 units long and the others 2.5, measured
                        // inward from radius offscaleY.
                        bool bigLetters = roseLabel % 10 == 0;
                        g.DrawLine(AxisPen, 0, -offscaleY + (bigLetters ? 5 : 2.5f), 0, -offscaleY);
                        // Labels appear every 30° and only with status NO, shown as tens of
                        // degrees, so 90 prints "9".
                        if (roseLabel % 30 == 0 && HeadingStatus == Zentenor429.DataFlags.NO)
                            DrawText(g, roseLabel / 10 + "", smallFont, Brushes.White, rect, format);
                        roseLabel += 5;
                        if (roseLabel >= 360) roseLabel = 0;
                        g.RotateTransform(5);
                    }
                    break;
                default:
                    return;
            }
            // This restore removes the tick rotations before the pointers are drawn.
            g.Restore(saveState);
            saveState = g.Save();

            if (IsHeadingValid)
            {
                DrawSelectorPointer(g, 1, SelectorStates[0], true);
                DrawSelectorPointer(g, 2, SelectorStates[1], true);
            }

            float gsOffset = 0;
            if (Efis.mode != EFIS.EfisModeEnum.MAP) DrawHeadingIndicator(g, 0);
            if (IsHeadingValid && !IsHeadingAvailable)
                gsOffset = (float)(BarometerInHg - BarometerHpa);
            float radius = courseLineLength * 0.5f + 5;
            float asaOffset = HideTickMarks ? 0 : 3;
            // The label sits at radius courseLineLength/2 + 5, shifted by sin(gsOffset)·radius;
            // with gsOffset 0 its left edge is at x = -11.
            RectangleF asaTextRect = new RectangleF(-11f + (float)Math.Sin(gsOffset * Math.PI / 180) * radius, -radius + asaOffset, 10, 5);
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Far;
            // The text shown is half the zoom value, so a zoom of 40 shows "20".
            Painter.DrawText(g, (Efis.zoom / 2f).ToString(), LabelFont, Brushes.White, asaTextRect, format);
            bool drawVORDME = false;
            bool drawVORILS = false;
            if (Efis.mode == EFIS.EfisModeEnum.APP || Efis.mode == EFIS.EfisModeEnum.VOR)
            {
                // The deviation source is LocDeviation in APP and Elevation in VOR.
                double gs = (Efis.mode == EFIS.EfisModeEnum.APP) ? LocDeviation : Elevation;
                if (IsHeadingAvailable)
                    g.RotateTransform((float)(NeedleAngle - BarometerInHg));
                else
                    g.RotateTransform((float)(NeedleAngle - BarometerHpa));
                // ZentenorWordIndex is used 1-based here, so it must be at least 1.
                if (ZentenorWords[ZentenorWordIndex - 1].Flag != Zentenor429.DataFlags.NCD)
                {
                    g.DrawEllipse(markerPen, -13.5f, -0.75f, 1.5f, 1.5f);
                    g.DrawEllipse(markerPen, -7.5f, -0.75f, 1.5f, 1.5f);
                    g.DrawEllipse(markerPen, 6, -0.75f, 1.5f, 1.5f);
                    g.DrawEllipse(markerPen, 12, -0.75f, 1.5f, 1.5f);
                }
                // The pen is changed in place: solid for the segment ahead of the pointer, then a
                // 6-on/2-off dash behind it. It is left in the dashed style.
                dashedPen.DashStyle = DashStyle.Solid;
                g.DrawLine(dashedPen, 0, -13.4f, 0, -courseLineLength);
                dashedPen.DashStyle = DashStyle.Custom;
                dashedPen.DashPattern = new float[] { 6, 2 };
                g.DrawLine(dashedPen, 0, 13.4f, 0, courseLineLength);
                g.FillPath(Palette.tftBackgroundBrush, coursePointerPath);
                // This end cap stays on AxisPen for later draws, including arcPathMap below.
                AxisPen.EndCap = LineCap.Square;
                g.DrawPath(markerPen, coursePointerPath);
                // Placards take priority over the deviation bar: LOC when the localizer is active
                // in APP, then "VOR n" when the word is NCD in VOR.
                if (Efis.mode == EFIS.EfisModeEnum.APP && IsLocActive)
                    drawVORDME = true;
                else if (Efis.mode == EFIS.EfisModeEnum.VOR && ZentenorWords[ZentenorWordIndex - 1].Flag == Zentenor429.DataFlags.NCD)
                    drawVORILS = true;
                else if (!EfisDisagree && !double.IsNaN(gs))
                {
                    // Deviation is scaled by 6 units per unit, so gs 1.0 puts the bar on the inner
                    // dot at x = 6. In APP, below 2.49 it is filled magenta; otherwise only
                    // outlined.
                    float diffIndicator = (float)(gs * 6);
                    if (Efis.mode == EFIS.EfisModeEnum.APP && Math.Abs(gs) < 2.49f)
                        g.FillRectangle(Palette.magentaBrush, diffIndicator - 0.75f, -9.6f, 1.5f, 19.2f);
                    else
                        g.DrawRectangle(deviationPen, diffIndicator - 0.75f, -9.6f, 1.5f, 19.2f);
                }

            }
            g.Restore(saveState);
            if (drawVORDME || drawVORILS)
            {
                asaTextRect = new RectangleF(-6, 13, 11, 4);
                format.Alignment = format.LineAlignment = StringAlignment.Center;
                g.DrawRectangle(labelBorderPen, asaTextRect.X, asaTextRect.Y, asaTextRect.Width, asaTextRect.Height);
                asaTextRect.Y += 0.3f;
                g.DrawString(drawVORILS? "VOR " + ZentenorWordIndex : "LOC", LabelFont, Palette.orangeBrush, asaTextRect, format);
            }

            g.DrawPath(AxisPen, arcPathMap);

            if (Efis.mode == EFIS.EfisModeEnum.MAP)
            {
                g.RotateTransform(gsOffset);
                DrawTurnRadiusArcs(g);
                g.RotateTransform(-gsOffset);
            }
            DrawMapStatus(g, -50, -20, trafficList);
            DrawPerformanceText(g, -35, 16.3f);
            if (EfisDisagree)
            {
                // Restoring gstate returns to page coordinates; both alert strings are placed at y
                // = 30.
                g.Restore(gstate);
                g.DrawString("EFIS MODE/NAV FREQ DISAGREE", alertFont, Palette.orangeBrush, 21.4f, 30);
            }
            if (RnpUnavailable)
            {
                g.Restore(gstate);
                g.DrawString("UNABLE REQD NAV PERF-RNP", alertFont, Palette.orangeBrush, 12, 30);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DateTime startTime = DateTime.Now;
            base.OnPaint(e);
            Graphics g = e.Graphics;
            DisplayForm.instance.ApplyTextQuality(g);

            // Compact displays map 60 units across the width, the others 100; the height is always
            // 100 units.
            g.ScaleTransform(Width / (isCompact ? 60f : 100f), Height / 100f);
            g.Clear(Palette.tftBackground);
            if (isCompact)
            {
                // In compact mode the page is shifted left, shrunk to 80% and moved down 10 units
                // unless centre mode is on.
                g.TranslateTransform(-20, 0);
                g.ScaleTransform(0.8f, 0.8f);
                g.TranslateTransform(10, Efis.centerMode ? 0 : 10);
            }
            if (Efis.mode == EFIS.EfisModeEnum.PLN)
                DrawCompassRose(g);
            else if (Efis.centerMode)
                DrawNavDisplay(g);
            else
                DrawRoseDisplay(g);
            DrawOverlay(g, Painter.GetOverlayState());

            // Render time times frame rate gives the share of one frame used: 0.02 s at 50 fps is
            // 1.0. It is then smoothed with weight 0.1 for the new sample.
            double delta = DateTime.Now.Subtract(startTime).TotalSeconds * DisplayForm.instance.settings.FrameRate;
            delta = 0.9 * lastValue + 0.1 * delta;
            DisplayForm.instance.displayLoad = delta;
            bool tooSlow = DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.TransportDelayOnDisplays) != 0;
            // Hysteresis: above 1.5 the flag is set unless the transport delay setting is nonzero,
            // below 0.9 it is cleared, and in between it keeps its value.
            if (delta > 1.5)
                hasExcessData = !tooSlow;
            else if (delta < 0.9)
                hasExcessData = false;
            lastValue = delta;
        }
    }
}
