/*
 * Prepares a navigation display's starting state and the drawing objects its painting uses. Field
 * initializers give the data words a NaN value with the NO flag and create the pens and fonts, and
 * they run before the constructor body. The constructor then stores the painter and mode flags,
 * widens a subset of pens in compact mode, and sets pen caps and dash patterns. It creates a
 * MapRenderer bound to this display and builds a set of GraphicsPath shapes around the origin.
 * Many of those shapes are placed relative to courseLineLength, so changing that one value moves
 * them together.
 */
using BeldaLor;
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Gauges
{
    sealed partial class NavigationDisplay : DisplayBase
    {
        /// <summary>
        /// NaN marks that no signal value has been received yet, so a comparison against it is
        /// false until a real value is stored.
        /// </summary>
        double signalValue = double.NaN; bool isActive = true;
        internal string TopLabel = "", MiddleLabel = "", DmeText = "";
        /// <summary>
        /// MinValue makes any time comparison against the current clock show the blink period as
        /// already over.
        /// </summary>
        System.DateTime blinkUntil = System.DateTime.MinValue;

        internal EFIS Efis = new EFIS();
        /// <summary>
        /// Starts as NCD rather than NO, unlike the per-word defaults below.
        /// </summary>
        Zentenor429.DataFlags flags = Zentenor429.DataFlags.NCD;
        EFIS.EfisSelectorEnum[] selectors = new EFIS.EfisSelectorEnum[2];
        /// <summary>
        /// Each side holds two words, one for each entry in selectors. Each starts as NaN with the
        /// NO flag, so no word reads as valid before the first update.
        /// </summary>
        Zentenor429.DataStruct[] leftZentenorWords = new Zentenor429.DataStruct[2] { new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NO), new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NO) };
        Zentenor429.DataStruct[] rightZentenorWords = new Zentenor429.DataStruct[2] { new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NO), new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NO) };
        Zentenor429.DataStruct[] standbyZentenorWords = new Zentenor429.DataStruct[2] { new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NO), new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NO) };
        Zentenor429.DataStruct headingWord = new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NO);
        Zentenor429.DataStruct speedWord = new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NO);

        /// <summary>
        /// courseLineLength is sqrt(0.5) * 100, about 70.71. This length is picked so that the arc
        /// built in the constructor meets the vertical lines x = ±50 exactly at y = -50.
        /// </summary>
        int rangeIndex = 1; float courseLineLength = (float)(Math.Sqrt(0.5) * 100);

        /// <summary>
        /// Only the pens added to this list in the constructor are widened for compact mode.
        /// TrafficPen, WindPen, bluePenDashed, ProfilePen, WaypointPen, VnavPen and VnavBarPen keep
        /// their widths.
        /// </summary>
        List<Pen> pens = new List<Pen>();
        Pen AxisPen = new Pen(Color.White, 0.4f);
        Pen markerPen = new Pen(Color.White, 0.4f);
        Pen TrafficPen = new Pen(Color.White, 0.3f);
        Pen HeadingPen = new Pen(Color.White, 0.4f);
        Pen deviationPen = new Pen(Palette.magenta, 0.4f);
        Pen greenPen = new Pen(Palette.green, 0.4f);
        Pen greenFinePen = new Pen(Palette.green, 0.3f);
        Pen PathPen = new Pen(Palette.magenta, 0.4f);
        Pen TargetAltitudePen = new Pen(Palette.magenta, 0.4f);
        Pen WindPen = new Pen(Palette.magenta, 0.4f);
        Pen bluePenDashed = new Pen(Palette.blue, 0.4f);

        Pen dashedPen = new Pen(Palette.magenta, 0.4f);
        /// <summary>
        /// labelBorderPen and AltitudeLinePen take their color from a Palette brush rather than a
        /// Color, so they paint with whatever that brush fills.
        /// </summary>
        Pen labelBorderPen = new Pen(Palette.orangeBrush, 0.4f);
        Pen GlideSlopeOutlinePen = new Pen(Palette.magenta, 0.3f);
        Pen ProfilePen = new Pen(Color.White, 0.3f);
        Pen WaypointPen = new Pen(Color.White, 0.4f);
        Pen AltitudeLinePen = new Pen(Palette.greenBrush, 0.3f);
        Pen VnavPen = new Pen(Palette.magenta, 0.3f);
        Pen VnavBarPen = new Pen(Color.White, 0.7f);

        /// <summary>
        /// Sizes use GraphicsUnit.Pixel, so under a world transform they scale with the same
        /// coordinates as the paths and pen widths. labelFont and LabelFont differ only in case and
        /// size, 3.5 against 4.2.
        /// </summary>
        Font labelFont = new Font(DisplayForm.DisplayFont, 3.5f, GraphicsUnit.Pixel);
        Font LabelFont = new Font(DisplayForm.DisplayFont, 4.2f, GraphicsUnit.Pixel);
        Font smallFont = new Font(DisplayForm.DisplayFont, 5, GraphicsUnit.Pixel);
        Font headingFont = new Font(DisplayForm.DisplayFont, 7, GraphicsUnit.Pixel);
        /// <summary>
        /// scaleFont names Tahoma directly, while the other fonts use DisplayForm.DisplayFont.
        /// </summary>
        Font scaleFont = new Font("Tahoma", 3, GraphicsUnit.Pixel);
        Font scaleFont2 = new Font(DisplayForm.DisplayFont, 3, GraphicsUnit.Pixel);
        Font alertFont = new Font(DisplayForm.DisplayFont, 5, GraphicsUnit.Pixel);
        Font TitleFont = new Font(DisplayForm.DisplayFont, 5, GraphicsUnit.Pixel);
        Font RouteFont = new Font(DisplayForm.DisplayFont, 4.5f, GraphicsUnit.Pixel);
        Font NavFont = new Font(DisplayForm.DisplayFont, 4.0f, GraphicsUnit.Pixel);
        Font SmallValueFont = new Font(DisplayForm.DisplayFont, 3.0f, FontStyle.Bold, GraphicsUnit.Pixel);

        StringFormat numberFormat = new StringFormat();
        /// <summary>
        /// Two entries, filled by painting code that does not appear here.
        /// </summary>
        float[] ScaleRange = new float[2];

        internal NavigationDisplay(CockpitPanelBase painter, bool isCompact, bool includeProfileData, bool hideSymbols)
        {
            // The list is filled here and not in its initializer, because the pen fields must
            // already exist before they can be added.
            pens.Add(AxisPen);
            pens.Add(markerPen);
            pens.Add(HeadingPen);
            pens.Add(deviationPen);
            pens.Add(greenPen);
            pens.Add(greenFinePen);
            pens.Add(PathPen);
            pens.Add(TargetAltitudePen);
            pens.Add(dashedPen);
            pens.Add(labelBorderPen);
            pens.Add(GlideSlopeOutlinePen);
            pens.Add(AltitudeLinePen);

            // In compact mode each listed pen grows by a factor of 1.2, so 0.4 becomes 0.48 and
            // 0.3 becomes 0.36. This runs once per instance on pens the instance owns, so other
            // displays are not affected.
            if (isCompact)
                foreach (Pen p in pens)
                    p.Width *= 1.2f;

            this.DoubleBuffered = true;
            this.Painter = painter;
            this.IncludeProfileData = includeProfileData;
            this.isCompact = isCompact;
            this.HideSymbols = hideSymbols;
            PathPen.EndCap = LineCap.Square;

            // Centers text both ways on the point passed to DrawString, so numbers can be placed
            // by their midpoint.
            numberFormat.LineAlignment = numberFormat.Alignment = StringAlignment.Center;
            HeadingPen.EndCap = LineCap.Triangle;
            markerPen.EndCap = LineCap.Square;

            WindPen.DashStyle = DashStyle.Dot;

            // GDI+ measures DashPattern entries in multiples of the pen width. At width 0.4, { 6,
            // 6 } gives 2.4-unit dashes and 2.4-unit gaps. TargetAltitudePen's dashes also stretch
            // by 1.2 in compact mode, because its width was scaled above and bluePenDashed's was
            // not.
            TargetAltitudePen.DashStyle = DashStyle.Custom;
            TargetAltitudePen.DashPattern = new float[2] { 6, 6 };
            bluePenDashed.DashStyle = DashStyle.Custom;
            bluePenDashed.DashPattern = new float[2] { 6, 6 };
            WaypointPen.DashStyle = DashStyle.Custom;
            WaypointPen.DashPattern = new float[2] { 4, 4 };
            // At width 0.3, { 4, 15 } draws 1.2-unit dashes with 4.5-unit gaps. In compact mode
            // the width is 0.36, which gives 1.44 and 5.4.
            AltitudeLinePen.DashStyle = DashStyle.Custom;
            AltitudeLinePen.DashPattern = new float[2] { 4, 15 };

            routeRenderer = new MapRenderer(this);

            // Two mirror-image halves about x = 0. Each half has a vertical stroke at x = ±1 from
            // y -5 to 5, a foot at y = 5 reaching to x = ±3, and a tick at y = 0 reaching to x =
            // ±5. StartFigure keeps the pieces from being joined by connecting segments.
            arcPathNormal = new GraphicsPath();
            arcPathNormal.AddLine(-1, -5, -1, 5);
            arcPathNormal.AddLine(-3, 5, -1, 5);
            arcPathNormal.StartFigure();
            arcPathNormal.AddLine(-5, 0, -1, 0);
            arcPathNormal.StartFigure();
            arcPathNormal.AddLine(1, -5, 1, 5);
            arcPathNormal.AddLine(3, 5, 1, 5);
            arcPathNormal.StartFigure();
            arcPathNormal.AddLine(5, 0, 1, 0);

            arcPathMap = new GraphicsPath();
            // A closed triangle with its apex at the origin and a 6-unit base at y = 7.
            arcPathMap.AddLines(new PointF[] { new PointF(-3, 7), new PointF(0, 0), new PointF(3, 7), new PointF(-3, 7) });

            // The first figure is a pointer from y = -12.5 to a tip at -33, with a 4-unit crossbar
            // between -13.75 and -15. The second figure is a shaft from 12.5 to a tip at 33. Both
            // are 1.5 units wide.
            glassPath = new GraphicsPath();
            glassPath.AddLines(new PointF[]
            {
                new PointF(-0.75f, -12.5f), new PointF(-0.75f, -13.75f), new PointF(-2, -13.75f), new PointF(-2, -15),
                new PointF(-0.75f, -15), new PointF(-0.75f, -32), new PointF(0, -33), new PointF(0.75f, -32),
                new PointF(0.75f, -15), new PointF(2, -15), new PointF(2, -13.75f), new PointF(0.75f, -13.75f),
                new PointF(0.75f, -12.5f), new PointF(-0.75f, -12.5f)
            });
            glassPath.StartFigure();
            glassPath.AddLines(new PointF[]
            {
                new PointF(-0.75f, 12.5f), new PointF(-0.75f, 32), new PointF(0, 33), new PointF(0.75f, 32),
                new PointF(0.75f, 12.5f), new PointF(-0.75f, 12.5f)
            });

            // The upper figure is an arrow from y = -10 to a tip at -14. The lower figure is a
            // closed box from 10 to 13.
            coursePointerPath = new GraphicsPath();
            coursePointerPath.AddLines(new PointF[]
            {
                new PointF(-0.75f, -10), new PointF(-0.75f, -13), new PointF(0, -14), new PointF(0.75f, -13),
                new PointF(0.75f, -10), new PointF(-0.75f, -10)
            });
            coursePointerPath.StartFigure();
            coursePointerPath.AddLines(new PointF[]
            {
                new PointF(-0.75f, 10), new PointF(-0.75f, 13), new PointF(0.75f, 13), new PointF(0.75f, 10), new PointF(-0.75f, 10)
            });

            // The head has its tip at y = -38 and a 4-unit crossbar between -31.3 and -32. The
            // tail runs from 31.5 to 35, and a swallow-tail mark spans y 35 to 36.5. The last
            // point (0, 36) adds a short centre stroke inside that mark.
            Selector2Path = new GraphicsPath();
            Selector2Path.AddLines(new PointF[]
            {
                new PointF(-0.6f, -32), new PointF(-0.6f, -37.5f), new PointF(0, -38), new PointF(0.6f, -37.5f),
                new PointF(0.6f, -32), new PointF(2, -32), new PointF(2, -31.3f), new PointF(-2, -31.3f),
                new PointF(-2, -32), new PointF(-0.6f, -32)
            });
            Selector2Path.StartFigure();
            Selector2Path.AddLines(new PointF[]
            {
                new PointF(-0.6f, 35.1f), new PointF(-0.6f, 32), new PointF(0, 31.5f), new PointF(0.6f, 32), new PointF(0.6f, 35)
            });
            Selector2Path.StartFigure();
            Selector2Path.AddLines(new PointF[]
            {
                new PointF(0, 35), new PointF(1.5f, 35.5f), new PointF(1.5f, 36.5f), new PointF(0, 36),
                new PointF(-1.5f, 36.5f), new PointF(-1.5f, 35.5f), new PointF(0, 35), new PointF(0, 36)
            });

            // This is the same symbol set as Selector2Path, moved out to courseLineLength. With
            // length 70.71, top is -60.71, the head tip is at -73.21, and the extra stroke runs
            // from -70.71 to -73.21.
            float top = -courseLineLength + 10f;
            Selector2OffsetPath = new GraphicsPath();
            Selector2OffsetPath.AddLines(new PointF[]
            {
                new PointF(-1, top), new PointF(-1, top - 11.5f), new PointF(0, top - 12.5f), new PointF(1, top - 11.5f),
                new PointF(1, top), new PointF(2, top), new PointF(2, top + 0.7f), new PointF(-2, top + 0.7f),
                new PointF(-2, top), new PointF(-1, top)
            });
            Selector2OffsetPath.StartFigure();
            Selector2OffsetPath.AddLine(0, -courseLineLength, 0, top - 12.5f);

            // bottom is 71.71, so the tail runs from 67.21 to 70.81 and the swallow-tail mark
            // spans 70.71 to 72.21.
            float bottom = courseLineLength + 1f;
            Selector2OffsetPath.StartFigure();
            Selector2OffsetPath.AddLines(new PointF[]
            {
                new PointF(-0.6f, bottom - 0.9f), new PointF(-0.6f, bottom - 4), new PointF(0, bottom - 4.5f),
                new PointF(0.6f, bottom - 4), new PointF(0.6f, bottom - 1)
            });
            Selector2OffsetPath.StartFigure();
            Selector2OffsetPath.AddLines(new PointF[]
            {
                new PointF(0, bottom - 1), new PointF(1.5f, bottom - 0.5f), new PointF(1.5f, bottom + 0.5f), new PointF(0, bottom),
                new PointF(-1.5f, bottom + 0.5f), new PointF(-1.5f, bottom - 0.5f), new PointF(0, bottom - 1), new PointF(0, bottom)
            });

            // Open strokes only: a chevron at the tip y = -36, a shaft down to the crossbar at
            // -31.3, a lower shaft from 31.3 to 37, and a tail chevron between 35.5 and 36.5.
            Selector1Path = new GraphicsPath();
            Selector1Path.AddLines(new PointF[] { new PointF(-1, -35), new PointF(0, -36), new PointF(1, -35) });
            Selector1Path.StartFigure();
            Selector1Path.AddLine(0, -36, 0, -31.3f);
            Selector1Path.StartFigure();
            Selector1Path.AddLine(-2, -31.3f, 2, -31.3f);
            Selector1Path.StartFigure();
            Selector1Path.AddLine(0, 31.3f, 0, 37);
            Selector1Path.StartFigure();
            Selector1Path.AddLines(new PointF[] { new PointF(-2, 36.5f), new PointF(0, 35.5f), new PointF(2, 36.5f) });

            // With length 70.71, the tip chevron is at -74.71, the shaft and crossbar start at
            // -60.71, and the tail runs from 65.71 to a chevron at 70.71 to 71.71. These outer
            // ends sit 4 and 1 units beyond ±courseLineLength.
            Selector1OffsetPath = new GraphicsPath();
            Selector1OffsetPath.AddLines(new PointF[]
            {
                new PointF(-1, -courseLineLength - 3), new PointF(0, -courseLineLength - 4), new PointF(1, -courseLineLength - 3)
            });
            Selector1OffsetPath.StartFigure();
            Selector1OffsetPath.AddLine(0, -courseLineLength + 10, 0, -courseLineLength - 4);
            Selector1OffsetPath.StartFigure();
            Selector1OffsetPath.AddLine(-2, -courseLineLength + 10, 2, -courseLineLength + 10);
            Selector1OffsetPath.StartFigure();
            Selector1OffsetPath.AddLine(0, courseLineLength - 5, 0, courseLineLength);
            Selector1OffsetPath.StartFigure();
            Selector1OffsetPath.AddLines(new PointF[]
            {
                new PointF(-2, courseLineLength + 1), new PointF(0, courseLineLength), new PointF(2, courseLineLength + 1)
            });

            // The bug is a 4 by 2 box spanning y -35 to -37, with a V notch from (±1.5, -37) down
            // to (0, -35) cut into its far edge.
            float bugY = -35f;
            trackBugPath = new GraphicsPath();
            trackBugPath.AddLines(new PointF[]
            {
                new PointF(-2, bugY), new PointF(-2, bugY - 2), new PointF(-1.5f, bugY - 2), new PointF(0, bugY),
                new PointF(1.5f, bugY - 2), new PointF(2, bugY - 2), new PointF(2, bugY), new PointF(-2, bugY)
            });

            // This is the same bug outline with its base moved to y = -70.71, which is the top of
            // the arc built below.
            bugY = -courseLineLength;
            alarmArcPath = new GraphicsPath();
            alarmArcPath.AddLines(new PointF[]
            {
                new PointF(-2, bugY), new PointF(-2, bugY - 2), new PointF(-1.5f, bugY - 2), new PointF(0, bugY),
                new PointF(1.5f, bugY - 2), new PointF(2, bugY - 2), new PointF(2, bugY), new PointF(-2, bugY)
            });

            backgroundPath = new GraphicsPath();
            gsDeviationPath = new GraphicsPath();
            // These are mirrored triangles in the same band, y -9 to -11. The first has its apex
            // at -11 and the second at -9.
            backgroundPath.AddLines(new PointF[] { new PointF(0, -11), new PointF(-2, -9), new PointF(2, -9), new PointF(0, -11) });
            gsDeviationPath.AddLines(new PointF[] { new PointF(0, -9), new PointF(-2, -11), new PointF(2, -11), new PointF(0, -9) });

            GlideSlopeDiamondPath = new GraphicsPath();
            // A closed diamond centered at x = 1.5, spanning x 0.25 to 2.75 and y ±1.75.
            GlideSlopeDiamondPath.AddLines(new PointF[]
            {
                new PointF(0.25f, 0), new PointF(1.5f, 1.75f), new PointF(2.75f, 0), new PointF(1.5f, -1.75f), new PointF(0.25f, 0)
            });

            clipPath = new GraphicsPath();
            clipPath.AddLines(new PointF[] { new PointF(0, 0), new PointF(1, 1), new PointF(2, 0), new PointF(1, -1), new PointF(0, 0) });

            // Worked through with radius 70.71: acos(50 / 70.71) is 45°, sweep is 2 * (90 - 45) =
            // 90°, and edge is sin(45°) * 70.71 = 50. A radius below 50 would make acos return
            // NaN.
            float radius = courseLineLength;
            float halfAngle = (float)(Math.Acos(50d / radius) * 180d / Math.PI);
            float sweep = 2f * (90f - halfAngle);
            RectangleF arcBounds = new RectangleF(-radius, -radius, 2f * radius, 2f * radius);
            float edge = (float)(Math.Sin(halfAngle * Math.PI / 180d) * radius);

            arcClipPath = new GraphicsPath();
            // GDI+ angles run clockwise from the positive x axis, so the arc starts at 225° at
            // (-50, -50), passes the top point (0, -70.71) and ends at 315° at (50, -50). That end
            // point is exactly where the first line starts.
            arcClipPath.AddArc(arcBounds, 180f + halfAngle, sweep);
            // From the arc's end the outline drops to y = 5, steps in to x = ±30 down to y = 18,
            // and returns up the left side to (-50, -edge). The result is a closed region
            // including a tab below the origin.
            arcClipPath.AddLines(new PointF[]
            {
                new PointF(50, -edge), new PointF(50, 5), new PointF(30, 5), new PointF(30, 18), new PointF(-30, 18),
                new PointF(-30, 5), new PointF(-50, 5), new PointF(-50, 0), new PointF(-50, -edge)
            });

            innerPath = new GraphicsPath();
            innerPath.AddArc(arcBounds, 180f + halfAngle, sweep);
            // The same arc, closed along y = 0, covers only the band between the arc and the x
            // axis for x from -50 to 50.
            innerPath.AddLines(new PointF[] { new PointF(50, -edge), new PointF(50, 0), new PointF(-50, 0), new PointF(-50, -edge) });

            outerPath = new GraphicsPath();
            // A full circle of radius 31 around the origin.
            outerPath.AddEllipse(new RectangleF(-31, -31, 62, 62));

            fillPath = new GraphicsPath();
            // An open arc from (-31, 0) through (0, -31) to (31, 0). A fill closes it along y = 0,
            // giving the half disc on the negative y side.
            fillPath.AddArc(new RectangleF(-31, -31, 62, 62), -180f, 180f);

            northArrowPath = new GraphicsPath();
            // A chevron with its tip at (0, -2) and a shaft running down to y = 1.
            northArrowPath.AddLines(new PointF[] { new PointF(-1, -1), new PointF(0, -2), new PointF(1, -1) });
            northArrowPath.StartFigure();
            northArrowPath.AddLines(new PointF[] { new PointF(0, -2), new PointF(0, 1) });
        }
    }
}
