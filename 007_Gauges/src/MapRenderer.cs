/*
 * Draws the navigation-display map: the terrain and cloud background, range-ring arcs, navaid and
 * map-item symbols, the selected radio stations with course lines, runways, CDU fixes, route legs
 * and turn arcs, TCAS traffic, and the ownship symbol in PLN mode. Every position goes through
 * ToScreen, which projects latitude/longitude with the center, scale and heading stored by the
 * latest RenderMap or DrawMap call, so one of those must run before the other drawing methods in a
 * frame. ConfigureMap and SetTcasData store outside state that DrawMap, GetTcasTexts and the TCAS
 * status properties read later. Symbol shapes are built once in the constructor as small paths
 * around the origin, and each renderer translates or rotates the Graphics to the item before
 * drawing and restores it afterwards. Terrain is drawn into an off-screen bitmap that is queued
 * under a lock and reused until the range, center or altitude changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using ObdeTro;
using static ObdeTro.EFIS;
using BeldaLor;

namespace Gauges {
    sealed class MapRenderer {

        /// <summary>
        /// Map data for the current position, fetched from the client in DrawMap. It is dropped
        /// when IsAtCenter reports the position has moved away and is fetched again. A null after
        /// fetching makes DrawMap return false.
        /// </summary>
        MapRegion mapRegion;
        /// <summary>
        /// Trend arrows for TCAS traffic: a vertical stroke at x = 2 with a separate arrowhead
        /// figure. The descend arrow points to +y (down on screen), the climb arrow to -y.
        /// </summary>
        GraphicsPath tcasAircraftDescendIndicator;
        GraphicsPath tcasAircraftClimbIndicator;
        /// <summary>
        /// Projection state read by ToScreen. DrawMap sets all of it, but RenderMap sets only lat,
        /// lon and the scale. The scale is used as a multiplier from nautical miles to screen
        /// units: a 5 nm ring at a value of 2 gets radius 10.
        /// </summary>
        double trueHeading, lat, lon, trueAltitude, nauticalMilesPerScreenPixel;
        /// <summary>
        /// ILS positions used as placeholder stations in selection slots 0 and 1 when no matching
        /// map item was found and the matching flag is set.
        /// </summary>
        double ils1Lat, ils1Lon, ils2Lat, ils2Lon;
        /// <summary>
        /// hideNav1 and hideNav2 make renderSingleMapItem return before drawing the matching
        /// station. showCourseLines enables the dashed course line through it.
        /// </summary>
        bool ils1Available, ils2Available, hideNav1, hideNav2, showCourseLines;
        /// <summary>
        /// Radials shown as "R-xxx" labels by renderAngleLines for selection slots 0 and 1.
        /// </summary>
        int radial1, radial2;
        /// <summary>
        /// Latest TCAS snapshot. Null is treated as unavailable by the status properties, and
        /// GetTcasTexts returns null for it.
        /// </summary>
        TCASData tcasData;
        /// <summary>
        /// Centered horizontally and top-aligned; used for the TCAS relative-altitude labels.
        /// </summary>
        StringFormat splusFormat;
        NavigationDisplay display;
        GraphicsPath aircraftSymbol;
        /// <summary>
        /// Terrain cache keys: the range, altitude and center the current terrain bitmap was
        /// rendered for. RenderMap compares them with the incoming values to decide whether to
        /// render again.
        /// </summary>
        int? cachedRange;
        double? cachedAltitude;
        /// <summary>
        /// Set while a terrain bitmap is being built, so RenderMap does not start a second render
        /// on top of it.
        /// </summary>
        bool isRendering;
        bool cacheValid;
        double? cachedLat;
        double? cachedLon;
        /// <summary>
        /// Symbol lookup tables. Indexing a type that was never added throws KeyNotFoundException.
        /// The map-item table covers Airport, VOR, VORDME, DME, FIX, NDB, ILSDME and WPT.
        /// </summary>
        Dictionary<MapItem.MapItemType, GraphicsPath> mapItemSymbols = new Dictionary<MapItem.MapItemType, GraphicsPath>();
        Dictionary<TcasLevel, GraphicsPath> tcasSymbols = new Dictionary<TcasLevel, GraphicsPath>();
        Dictionary<NavAidKind, GraphicsPath> navAidSymbols = new Dictionary<NavAidKind, GraphicsPath>();
        Font textFont;
        /// <summary>
        /// Label boxes relative to a symbol's origin, both 8 units wide and centered on x. The
        /// waypoint-text box sits below the symbol (y 2 to 7) and the data-above box sits above it
        /// (y -5 to 0).
        /// </summary>
        RectangleF rectWaypointText = new RectangleF(-4, 2, 8, 5);
        RectangleF rectDataAbove = new RectangleF(-4, -5, 8, 5);
        /// <summary>
        /// Shared outline pen for TCAS symbols and trend arrows. Its Brush is reassigned on every
        /// draw, so each caller sets it before use.
        /// </summary>
        Pen symbolHeading = new Pen(Brushes.White, 0.3F);
        /// <summary>
        /// Four selection slots that line up with DrawMap's mapItemSelections. Slots 0 and 1 accept
        /// VOR, VORDME or DME items and are drawn with course lines. Slots 2 and 3 accept ILSDME or
        /// WPT items and are drawn as plain symbols.
        /// </summary>
        MapItem[] selectedMapItems = new MapItem[4];
        Pen divertRoute = new Pen(Palette.blue, 0.3F);
        Pen routeDash = new Pen(Color.White, 0.3F);
        Pen routePath = new Pen(Palette.green, 0.3F);
        Pen symbolFormerWaypointPath = new Pen(Palette.magenta, 0.3F);
        /// <summary>
        /// Route pen whose color and dash pattern renderRoute changes for each route kind before
        /// drawing.
        /// </summary>
        Pen symbolCDUWaypoint = new Pen(Palette.magenta, 0.5F);
        Pen runwayHeading = new Pen(Palette.green, 0.4F);
        Pen runwayProjection = new Pen(Color.White, 0.3F);
        Pen radialCalculationPen = new Pen(Color.Black, 2);
        /// <summary>
        /// Finished terrain bitmaps. RenderMap enqueues new ones and, before drawing, disposes all
        /// but the newest. Every access happens under a lock on this queue.
        /// </summary>
        Queue<Bitmap> bitmaps = new Queue<Bitmap>();

        /// <summary>
        /// Builds all symbol paths once. Their coordinates are a few units around the origin (for
        /// example a 3-unit circle from -1.5 to 1.5), which matches the 3.6-pixel text font.
        /// Renderers translate the Graphics to each item before drawing.
        /// </summary>
        internal MapRenderer(NavigationDisplay display) {
            this.display = display;

            //initialize the fonts
            textFont = new System.Drawing.Font(DisplayForm.DisplayFont, 3.6F, GraphicsUnit.Pixel);

            //initialize the paths
            GraphicsPath p = new GraphicsPath();
            // VOR navaid marker: a 1.5-radius circle with a short stub on each side that ends in a
            // two-pronged fork. The using blocks dispose the temporary paths once their figures
            // are appended to p.
            p.AddEllipse(new RectangleF(-1.5F, -1.5F, 3, 3));
            using (GraphicsPath p2 = new GraphicsPath()) {
                p2.AddLine(new PointF(1.5F, 0), new PointF(3, 0));
                p2.AddLine(new PointF(3, 0), new PointF(4.5F, -1.5F));
                p2.AddLine(new PointF(3, 0), new PointF(4.5F, 1.5F));
                p.AddPath(p2, false);
            }
            using (GraphicsPath p3 = new GraphicsPath()) {
                p3.AddLine(new PointF(-1.5F, 0), new PointF(-3, 0));
                p3.AddLine(new PointF(-3, 0), new PointF(-4.5F, -1.5F));
                p3.AddLine(new PointF(-3, 0), new PointF(-4.5F, 1.5F));
                p.AddPath(p3, false);
            }
            navAidSymbols[NavAidKind.Vor] = p;

            // DME navaid marker: five spokes radiating from the origin.
            p = new GraphicsPath();
            p.AddLine(new PointF(0, 0), new PointF(0, -3));
            p.AddLine(new PointF(0, 0), new PointF(3, -2));
            p.AddLine(new PointF(0, 0), new PointF(2, 2.5F));
            p.AddLine(new PointF(0, 0), new PointF(-2, 2.5F));
            p.AddLine(new PointF(0, 0), new PointF(-3, -2));
            navAidSymbols[NavAidKind.Dme] = p;

            p = new GraphicsPath();
            p.AddEllipse(new RectangleF(-1.5F, -1.5F, 3, 3));
            mapItemSymbols[MapItem.MapItemType.Airport] = p;

            // VOR map item: a flat hexagon.
            p = new GraphicsPath();
            p.AddLines(new PointF[] { new PointF(-1.5F, 0.0F), new PointF(0.0F - 0.7F, 0.0F - 1.5F), new PointF(0.7F, 0.0F - 1.5F), new PointF(1.5F, 0.0F), new PointF(0.7F, 1.5F), new PointF(0.0F - 0.7F, 1.5F), new PointF(-1.5F, 0.0F) });
            mapItemSymbols[MapItem.MapItemType.VOR] = p;

            p = new GraphicsPath();
            p.AddLines(new PointF[] { new PointF(-1.5F, 0.0F), new PointF(0.0F - 2.6F, 0.0F - 0.7F), new PointF(0.0F - 1.8F, 0.0F - 2.2F), new PointF(0.0F - 0.7F, 0.0F - 1.5F), new PointF(-1.5F, 0.0F), new PointF(0.0F - 0.7F, 0.0F - 1.5F), new PointF(0.7F, 0.0F - 1.5F), new PointF(1.8F, 0.0F - 2.2F), new PointF(2.6F, 0.0F - 0.7F), new PointF(1.5F, 0.0F), new PointF(0.7F, 0.0F - 1.5F), new PointF(1.5F, 0.0F), new PointF(0.7F, 1.5F), new PointF(0.7F, 2.7F), new PointF(0.0F - 0.7F, 2.7F), new PointF(0.0F - 0.7F, 1.5F), new PointF(0.7F, 1.5F), new PointF(0.0F - 0.7F, 1.5F), new PointF(-1.5F, 0.0F) });
            mapItemSymbols[MapItem.MapItemType.VORDME] = p;

            // DME and FIX share this single path instance.
            p = new GraphicsPath();
            p.AddLines(new PointF[] { new PointF(-1.5F, 0.0F), new PointF(0.0F - 2.6F, 0.0F - 0.7F), new PointF(0.0F - 1.8F, 0.0F - 2.2F), new PointF(0.0F - 0.7F, 0.0F - 1.5F), new PointF(0.7F, 0.0F - 1.5F), new PointF(1.8F, 0.0F - 2.2F), new PointF(2.6F, 0.0F - 0.7F), new PointF(1.5F, 0.0F), new PointF(0.7F, 1.5F), new PointF(0.7F, 2.7F), new PointF(0.0F - 0.7F, 2.7F), new PointF(0.0F - 0.7F, 1.5F), new PointF(-1.5F, 0.0F) });
            mapItemSymbols[MapItem.MapItemType.DME] = mapItemSymbols[MapItem.MapItemType.FIX] = p;

            // NDB and ILSDME use identical triangle coordinates, but each has its own path
            // instance.
            p = new GraphicsPath();
            p.AddLines(new PointF[] { new PointF(-1.5F, 2), new PointF(1.5F, 2), new PointF(0.0F, -2), new PointF(-1.5F, 2) });
            mapItemSymbols[MapItem.MapItemType.NDB] = p;

            p = new GraphicsPath();
            p.AddLines(new PointF[] { new PointF(-1.5F, 2), new PointF(1.5F, 2), new PointF(0.0F, -2), new PointF(-1.5F, 2) });
            mapItemSymbols[MapItem.MapItemType.ILSDME] = p;

            // WPT symbol: a four-pointed star.
            p = new GraphicsPath();
            p.AddLines(new PointF[] { new PointF(0.6F, -0.6F), new PointF(2.7F, 0), new PointF(0.6F, 0.4F), new PointF(0, 2.7F), new PointF(-0.6F, 0.6F), new PointF(-2.7F, 0), new PointF(-0.6F, -0.6F), new PointF(0, -2.7F), new PointF(0.6F, -0.6F) });
            mapItemSymbols[MapItem.MapItemType.WPT] = p;

            // Ownship outline with the nose at y = -6 (up), wings reaching x = ±5 and the tail at
            // y = 4.5. DrawMap draws it only in PLN mode.
            aircraftSymbol = new GraphicsPath();
            aircraftSymbol.AddLines(new PointF[] { new PointF(0, -6), new PointF(1, -5), new PointF(1, -2.5F), new PointF(5, 1), new PointF(5, 2), new PointF(1, 0), new PointF(1, 3), new PointF(2, 3.5F), new PointF(2, 4.5F), new PointF(0, 4), new PointF(-2, 4.5F), new PointF(-2, 3.5F), new PointF(-1, 3), new PointF(-1, 0), new PointF(-5, 2), new PointF(-5, 1), new PointF(-1, -2.5F), new PointF(-1, -5), new PointF(0, -6) });

            // Normal and Attention share one diamond path. Normal is outlined in white, while
            // Attention falls into the fill branch of the TCAS renderers and is drawn as a filled
            // white diamond.
            tcasSymbols[TcasLevel.Attention] = tcasSymbols[TcasLevel.Normal] = new GraphicsPath();
            tcasSymbols[TcasLevel.Normal].AddLines(new PointF[] { new PointF(-1.5F, 0), new PointF(0, -1.5F), new PointF(1.5F, 0), new PointF(0, 1.5F), new PointF(-1.5F, 0) });

            // Amber traffic is a filled circle and Red traffic is a filled square, both filling
            // the same 3×3 box.
            tcasSymbols[TcasLevel.Amber] = new GraphicsPath();
            tcasSymbols[TcasLevel.Amber].AddEllipse(new RectangleF(-1.5F, -1.5F, 3, 3));

            tcasSymbols[TcasLevel.Red] = new GraphicsPath();
            tcasSymbols[TcasLevel.Red].AddRectangle(new RectangleF(-1.5F, -1.5F, 3, 3));

            tcasAircraftDescendIndicator = new GraphicsPath();
            tcasAircraftDescendIndicator.AddLines(new PointF[] { new PointF(2, -1.3F), new PointF(2, 1.3F) });
            // CloseFigure ends the stroke so the arrowhead added next starts a separate figure
            // rather than joining the line.
            tcasAircraftDescendIndicator.CloseFigure();
            tcasAircraftDescendIndicator.AddLines(new PointF[] { new PointF(1.5F, 0.7F), new PointF(2, 1.3F), new PointF(2.5F, 0.7F) });

            tcasAircraftClimbIndicator = new GraphicsPath();
            tcasAircraftClimbIndicator.AddLines(new PointF[] { new PointF(2, 1.3F), new PointF(2, -1.3F) });
            tcasAircraftClimbIndicator.CloseFigure();
            tcasAircraftClimbIndicator.AddLines(new PointF[] { new PointF(1.5F, -0.7F), new PointF(2, -1.3F), new PointF(2.5F, -0.7F) });

            //general format
            splusFormat = new StringFormat();
            splusFormat.Alignment = StringAlignment.Center;
            splusFormat.LineAlignment = StringAlignment.Near;

            // Both pens are dashed. runwayHeading draws the CDU fix circles and lines, and
            // runwayProjection draws the modified-route intercept course.
            runwayHeading.DashStyle = runwayProjection.DashStyle = DashStyle.Dash;
        }

        internal bool HasRedTraffic {
            get {
                // Counts every red entry in the snapshot, including entries without bearing that
                // are never drawn as symbols.
                return tcasData != null && tcasData.red.Length > 0;
            }
        }
        internal bool HasAmberTraffic {
            get {
                return tcasData != null && tcasData.amber.Length > 0;
            }
        }
        internal bool TcasUnavailable {
            get {
                return tcasData == null || tcasData.fail;
            }
         }
        /// <summary>
        /// Also true whenever TcasUnavailable is true, so a missing or failed snapshot counts as
        /// off.
        /// </summary>
        internal bool TcasOff {
            get {
                return TcasUnavailable || (tcasData != null && tcasData.off);
            }
        }
        internal bool TcasTAOnly {
            get {
                return tcasData != null && tcasData.TAOnly;
            }
        }
        internal bool TcasTest {
            get {
                return tcasData != null && tcasData.test;
            }
        }

        /// <summary>
        /// Projects a position around the stored center using the stored scale and heading. The
        /// result is in the Graphics' current coordinate space, so callers that have already
        /// translated to a point must subtract that point, as renderCDUFix does with x1 - x.
        /// </summary>
        internal void ToScreen(double lat, double lon, out float x, out float y) {
            util.latlon2XY(lat, lon, this.lat, this.lon, nauticalMilesPerScreenPixel, trueHeading, out x, out y);
        }

        /// <summary>
        /// Stores radio and display settings. Nothing is drawn here; the next DrawMap call uses
        /// them.
        /// </summary>
        internal void ConfigureMap(bool ils1Available, bool ils2Available, double ils1Lat, double ils1Lon, double ils2Lat, double ils2Lon, int radial1, int radial2, bool hideNav1, bool hideNav2, bool showCourseLines) {
            this.ils1Available = ils1Available;
            this.ils2Available = ils2Available;
            this.ils1Lat = ils1Lat;
            this.ils1Lon = ils1Lon;
            this.ils2Lat = ils2Lat;
            this.ils2Lon = ils2Lon;
            this.radial1 = radial1;
            this.radial2 = radial2;
            this.hideNav1 = hideNav1;
            this.hideNav2 = hideNav2;
            this.showCourseLines = showCourseLines;
        }
        /// <summary>
        /// Replaces the TCAS snapshot that the status properties and GetTcasTexts read. Passing
        /// null marks TCAS as unavailable.
        /// </summary>
        internal void SetTcasData(TCASData tcasData) {
            this.tcasData = tcasData;
        }

        /// <summary>
        /// Draws one intruder at its projected position with its level's shape and color, a
        /// relative-altitude label and, for fast vertical speeds, a trend arrow. It returns a
        /// "distance altitude" string only when the symbol's box lies outside the visible area, and
        /// null otherwise.
        /// </summary>
        string renderTCASAircraftSymbol(Graphics g, TCASAircraft av, TcasLevel symbolType, double mapCenterAltitude) {
            double altDelta = av.alt - mapCenterAltitude;

            float x, y;
            // Red and Amber get their own colored brushes. Normal and Attention both use white.
            Brush textBrush = symbolType == TcasLevel.Red ? Palette.redBrush : symbolType == TcasLevel.Amber ? Palette.orangeBrush : Brushes.White;

            ToScreen(av.lat, av.lon, out x, out y);

            GraphicsState gs = g.Save();
            g.TranslateTransform(x, y);
            // The visibility test runs after the translation, so the 3×3 box is checked at the
            // intruder's position against the current clip.
            bool offScreen = !g.IsVisible(-1.5f, -1.5f, 3f, 3f);
            if (symbolType == TcasLevel.Normal) {
                // The brush is reset to white here because the trend-arrow step below leaves the
                // shared pen with whatever brush it last used.
                symbolHeading.Brush = Brushes.White;
                g.DrawPath(symbolHeading, tcasSymbols[symbolType]);
            } else {
                g.FillPath(textBrush, tcasSymbols[symbolType]);
            }

            // The altitude difference is shown in hundreds of feet, rounded with Math.Round's
            // default to-even rule. For example, 1240 ft gives "12" and then "+12", -450 ft gives
            // -4 and "-04", and 0 gives "+00".
            string altitudeString = string.Format("{0:00}", Math.Round(altDelta / 100));
            if (!altitudeString.StartsWith("-")) {
                altitudeString = "+" + altitudeString;
            }
            // The label goes above the symbol only for traffic strictly higher than the map center
            // altitude. Level and lower traffic is labeled below.
            display.DrawText(g, altitudeString, textFont, textBrush, altDelta > 0 ? rectDataAbove : rectWaypointText, splusFormat);

            // Vertical speeds within ±600 get no arrow, exactly 600 included. A positive vertical
            // speed gets the climb arrow.
            if (Math.Abs(av.vs) > 600) {
                symbolHeading.Brush = textBrush;
                g.DrawPath(symbolHeading, av.vs > 0 ? tcasAircraftClimbIndicator : tcasAircraftDescendIndicator);
            }

            g.Restore(gs);

            // For example, an off-screen intruder 4.0 nm away and 1200 ft above returns "4.0 +12".
            if (offScreen) return string.Format("{0:0.0} ", av.distance) + altitudeString;
            else return null;
        }

        /// <summary>
        /// Legend variant: draws at a fixed screen point with a given altitude in hundreds of feet.
        /// Left selects the climb arrow, Right the descend arrow, and Centered draws none. It
        /// always returns null.
        /// </summary>
        string renderTCASAircraftSymbol(Graphics g, float x, float y, TcasLevel symbolType, int relativeAltitudeInHundredsOfFt, AltitudeLabelSide arrow) {
            Brush textBrush = symbolType == TcasLevel.Red ? Palette.redBrush : symbolType == TcasLevel.Amber ? Palette.orangeBrush : Brushes.White;

            GraphicsState gs = g.Save();
            g.TranslateTransform(x, y);

            if (symbolType == TcasLevel.Normal) {
                symbolHeading.Brush = Brushes.White;
                g.DrawPath(symbolHeading, tcasSymbols[symbolType]);
            } else {
                g.FillPath(textBrush, tcasSymbols[symbolType]);
            }

            // An input of -2 gives "-02", and 10 gives "+10".
            string altitudeString = string.Format("{0:00}", relativeAltitudeInHundredsOfFt);
            if (!altitudeString.StartsWith("-")) {
                altitudeString = "+" + altitudeString;
            }

            display.DrawText(g, altitudeString, textFont, textBrush, relativeAltitudeInHundredsOfFt > 0 ? rectDataAbove : rectWaypointText, splusFormat);

            if (arrow != AltitudeLabelSide.Centered) {
                symbolHeading.Brush = textBrush;
                g.DrawPath(symbolHeading, arrow == AltitudeLabelSide.Left ? tcasAircraftClimbIndicator : tcasAircraftDescendIndicator);
            }

            g.Restore(gs);

            return null;
        }
        /// <summary>
        /// Draws a 2×2 sample grid at x = ±15 and y = 0 or -20: amber -02 climbing, red -10, normal
        /// +10 and attention +02 descending. It always returns null.
        /// </summary>
        internal string DrawTcasLegend(Graphics g) {
            renderTCASAircraftSymbol(g, -15, 0, TcasLevel.Amber, -2, AltitudeLabelSide.Left);
            renderTCASAircraftSymbol(g, 15, 0, TcasLevel.Red, -10, AltitudeLabelSide.Centered);
            renderTCASAircraftSymbol(g, -15, -20, TcasLevel.Normal, 10, AltitudeLabelSide.Centered);
            renderTCASAircraftSymbol(g, 15, -20, TcasLevel.Attention, 2, AltitudeLabelSide.Right);
            return null;
        }

        /// <summary>
        /// Entries flagged noBearing are skipped here because GetTcasTexts reports them as text
        /// instead. Returns true if any drawn symbol fell outside the visible area.
        /// </summary>
        private bool renderTCASTraffic(Graphics g, TCASAircraft[] avs, TcasLevel symbolType, double mapCenterAltitude) {
            bool showStatus = false;
            foreach (TCASAircraft av in avs) {
                if (av.noBearing) continue;
                if (renderTCASAircraftSymbol(g, av, symbolType, mapCenterAltitude) != null)
                    showStatus = true;
            }
            return showStatus;
        }

        /// <summary>
        /// Renders the TCAS info to map of ND
        /// </summary>
        /// <param name="g">graphics object</param>
        /// <param name="mapCenterAltitude">center altitude of the specific navigation display of the simulator frame where to draw the symbols</param>
        /// <returns>
        /// string[3]: [0] Status, [1] RA, [2] TA
        /// </returns>
        internal string[] GetTcasTexts(Graphics g, double mapCenterAltitude) {
            // The field is read once, so every step below uses the same snapshot even if
            // SetTcasData replaces it meanwhile.
            var d = tcasData;
            if (d == null) {
                return null;
            }

            // The non-short-circuit | makes sure both the amber and the red pass run. With ||, red
            // traffic would not be drawn whenever an amber symbol was off-screen. Normal and
            // attention traffic is drawn afterwards, and its off-screen results are ignored.
            var showStatus = renderTCASTraffic(g, d.amber, TcasLevel.Amber, mapCenterAltitude)
                | renderTCASTraffic(g, d.red, TcasLevel.Red, mapCenterAltitude);

            renderTCASTraffic(g, d.normal, TcasLevel.Normal, mapCenterAltitude);

            renderTCASTraffic(g, d.attention, TcasLevel.Attention, mapCenterAltitude);

            string  st1 = null;
            string st2 = null;
            // Reports the nearest red intruder without bearing. For example, distance 2.5 and 300
            // ft below gives "RA 2.5 -03". Any() ensures FirstOrDefault finds an entry.
            if (d.red.Any(i => i.noBearing)) {
                var av1 = d.red.Where(i => i.noBearing).OrderBy(i => i.distance).FirstOrDefault();
                st1 = string.Format("RA {0:0.0} ", av1.distance) + string.Format("{0:00}", Math.Round((av1.alt - mapCenterAltitude) / 100));
            }

            if (d.amber.Any(i => i.noBearing)) {
                var av2 = d.amber.Where(i => i.noBearing).OrderBy(i => i.distance).FirstOrDefault();
                st2 = string.Format("TA {0:0.0} ", av2.distance) + string.Format("{0:00}", Math.Round((av2.alt - mapCenterAltitude) / 100));
            }
            // The status slot is an empty string, used as a flag, when amber or red traffic was
            // off-screen, and null otherwise.
            return new[] { showStatus ? "" : null, st1, st2 };
        }

        /// <summary>
        /// Draws one route: leg lines and turn arcs split into history, active and missed-approach
        /// paths, then waypoint symbols with their labels, then the distance-label dots along the
        /// legs. Leg drawing depends on each previous item's screen point, so the item order in the
        /// array matters.
        /// </summary>
        void renderRoute(Graphics g, RouteItem[] items, RouteItem activeLeg, double rotationAngle, RouteKind kind) {
            double labelLat = 0, labelLon = 0, turnCenterLat = 0, turnCenterLon = 0, arcLat = 0, arcLon = 0;
            if (items.Length == 0) {
                return;
            }
            GraphicsState gs = g.Save();
            // Only the active route is solid. The dash patterns for the modified and intercept
            // routes are set after the paths are built.
            symbolCDUWaypoint.DashStyle = kind == RouteKind.Active ? DashStyle.Solid : DashStyle.Custom;
            GraphicsPath historyPath = new GraphicsPath();
            GraphicsPath activePath = new GraphicsPath();
            GraphicsPath missedPath = new GraphicsPath();
            // Legs start in the history path, switch to the active path at the first item that is
            // neither history nor an InitialPoint, and then to the missed path at the first
            // missed-approach item. There is no switch back.
            GraphicsPath currentPath = historyPath;
            GraphicsPath previousPath = currentPath;
            List<LabelPoint> labels = new List<LabelPoint>();
            // Waypoint items are left out of the leg pass because they are drawn as symbols in the
            // second loop.
            RouteItem[] legs = items.Where(i => i.itemType != RouteItem.ItemTypeEnum.Waypoint).ToArray();
            float prevX = 0;
            float prevY = 0;
            double prevLat = 0;
            double prevLon = 0;
            // After a PathBreak, the next leg is not drawn and only supplies the start point, so a
            // new figure begins there.
            bool skipNext = false;
            bool arcAdded = false;
            foreach (RouteItem item in legs) {
                if (currentPath == historyPath && !item.history && item.itemType != RouteItem.ItemTypeEnum.InitialPoint) {
                    currentPath = activePath;
                }
                if (currentPath == activePath && item.isMissedApproach) {
                    currentPath = missedPath;
                }
                float x, y;
                ToScreen(item.lat, item.lon, out x, out y);
                if (skipNext) {
                    skipNext = false;
                } else {
                    switch (item.itemType) {
                        case RouteItem.ItemTypeEnum.PathBreak:
                            currentPath.StartFigure();
                            skipNext = true;
                            break;
                        case RouteItem.ItemTypeEnum.StraightPathTo:
                            // After an arc, the next line starts at the arc's actual end point,
                            // which can differ from the previous item's projection. If reading the
                            // last point fails, the previous item's coordinates are kept.
                            if (arcAdded) {
                                try {
                                    PointF last = previousPath.GetLastPoint();
                                    prevX = last.X;
                                    prevY = last.Y;
                                } catch {
                                }
                                arcAdded = false;
                            }
                            currentPath.AddLine(prevX, prevY, x, y);
                            if (item.labels != null) {
                                foreach (RouteItemLabel label in item.labels) {
                                    // Each label point is offset label.miles from this item along
                                    // the bearing back toward the previous item, so it lies on the
                                    // leg before the fix.
                                    util.translate(item.lat, item.lon, util.trueBearing(item.lat, item.lon, prevLat, prevLon), label.miles, out labelLat, out labelLon);
                                    LabelPoint point = new LabelPoint();
                                    ToScreen(labelLat, labelLon, out point.X, out point.Y);
                                    point.Text = label.text;
                                    labels.Add(point);
                                }
                            }
                            break;
                        case RouteItem.ItemTypeEnum.TurnTo:
                            // An explicit turn direction wins. Otherwise a negative heading delta
                            // from the inbound to the outbound heading means a left turn.
                            string direction = item.turnDirection != null ? item.turnDirection : util.headingDelta(item.headingOut, item.headingIn) < 0 ? "L" : "R";
                            // Headings are made screen-relative by subtracting the map rotation.
                            // The return value tells the next straight leg whether to start from
                            // the arc's end.
                            arcAdded = addTurnArc(currentPath, prevX, prevY, item.headingIn - rotationAngle, x, y, item.headingOut - rotationAngle, direction);
                            if (item.labels != null) {
                                foreach (RouteItemLabel label in item.labels) {
                                    // Converts label.miles into an arc angle on the turn circle.
                                    // For example, radius 2 and 3.1416 nm give 360 × 3.1416 /
                                    // 12.566 = 90°.
                                    double sweep = 360 * (label.miles / (2 * Math.PI * item.radius));
                                    double bearing = item.headingOut + (90 + sweep) * (direction == "R" ? -1 : 1);
                                    LabelPoint point = new LabelPoint() { Text = label.text };
                                    // The turn center lies one radius off the item, 90° to the
                                    // right of the outbound heading for right turns and to the
                                    // left for left turns. A sweep of 0 puts the label on the item
                                    // itself, and larger sweeps move it back along the arc.
                                    util.translate(item.lat, item.lon, item.headingOut + (direction == "R" ? 90 : -90), item.radius, out turnCenterLat, out turnCenterLon);
                                    util.translate(turnCenterLat, turnCenterLon, bearing, item.radius, out arcLat, out arcLon);
                                    ToScreen(arcLat, arcLon, out point.X, out point.Y);
                                    labels.Add(point);
                                }
                            }
                            break;
                    }
                }
                // The previous point is updated even for skipped items, so the leg after a
                // PathBreak starts from the break item.
                prevX = x;
                prevY = y;
                prevLat = item.lat;
                prevLon = item.lon;
                previousPath = currentPath;
            }
            try {
                // Modified routes are white with 5-5 dashes, intercept routes are magenta with 3-3
                // dashes, and the active route is solid magenta. The missed-approach path is
                // always blue. Any exception while drawing is swallowed.
                symbolCDUWaypoint.Color = kind == RouteKind.Modified ? Color.White : Palette.magenta;
                if (kind == RouteKind.Modified) {
                    symbolCDUWaypoint.DashPattern = new float[] { 5, 5 };
                } else if (kind == RouteKind.Intercept) {
                    symbolCDUWaypoint.DashPattern = new float[] { 3, 3 };
                }
                g.DrawPath(symbolCDUWaypoint, historyPath);
                g.DrawPath(symbolCDUWaypoint, activePath);
                symbolCDUWaypoint.Color = Palette.blue;
                g.DrawPath(symbolCDUWaypoint, missedPath);
            } catch {
            }

            // Waypoints are drawn with relative translations: each step moves by the difference
            // from the previous waypoint, so the total offset equals the current waypoint's screen
            // position.
            float lastX = 0;
            float lastY = 0;
            GraphicsPath waypointSymbol = mapItemSymbols[MapItem.MapItemType.WPT];
            RectangleF rect = new RectangleF(2, 1, 20, 9);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            foreach (RouteItem item in items.Where(i => i.itemType == RouteItem.ItemTypeEnum.Waypoint)) {
                float x, y;
                ToScreen(item.lat, item.lon, out x, out y);
                // The active waypoint is found by matching its label to the active leg's label and
                // is drawn magenta.
                bool isActive = activeLeg != null && item.label == activeLeg.label;
                g.TranslateTransform(x - lastX, y - lastY);
                string label = item.label;
                g.DrawPath(isActive ? symbolFormerWaypointPath : routeDash, waypointSymbol);
                sf.LineAlignment = StringAlignment.Near;
                Brush brush = isActive ? Palette.magentaBrush : Brushes.White;
                display.DrawText(g, label, textFont, brush, rect, sf);
                // When map option 4 is set, the altitude is drawn in the middle of the 9-unit text
                // box and the ETA at its bottom. For example, 14:05 is shown as "1405Z".
                if (display.Efis.mapOptions[4]) {
                    if (item.alt.HasValue) {
                        sf.LineAlignment = StringAlignment.Center;
                        display.DrawText(g, item.alt.Value.ToString(), textFont, brush, rect, sf);
                    }
                    if (item.ETA.HasValue) {
                        sf.LineAlignment = StringAlignment.Far;
                        display.DrawText(g, string.Format("{0:00}{1:00}Z", item.ETA.Value.Hour, item.ETA.Value.Minute), textFont, brush, rect, sf);
                    }
                }
                lastX = x;
                lastY = y;
            }
            // The transform is restored before the leg labels because their points are
            // untranslated screen coordinates.
            g.Restore(gs);
            foreach (LabelPoint point in labels) {
                g.DrawEllipse(routePath, point.X - 1, point.Y - 1, 2, 2);
                display.DrawText(g, point.Text, textFont, Palette.greenBrush, point.X + 1.5f, point.Y + 1.5f);
            }
        }

        /// <summary>
        /// Adds a turn arc from the start point to the end point that is tangent to both headings.
        /// Returns true only if an arc was added. Turns under 1° and radii of 1 unit or less add
        /// nothing.
        /// </summary>
        bool addTurnArc(GraphicsPath path, float startX, float startY, double headingIn, float endX, float endY, double headingOut, string direction) {
            float sweepAngle = 0;
            if (direction == null) {
                direction = util.headingDelta(headingOut, headingIn) < 0 ? "L" : "R";
            }
            float startAngle = 0;
            switch (direction) {
                case "R":
                    // Right turns sweep clockwise. For example, inbound 350 and outbound 20 give
                    // (20 - 350 + 360) % 360 = 30.
                    sweepAngle = (float)(headingOut - headingIn + 360) % 360;
                    startAngle = (float)headingIn + 180;
                    break;
                case "L":
                    // Left turns use a negative sweep, and C#'s % keeps the sign. For example,
                    // inbound 20 and outbound 350 give -(20 - 350 + 360) % 360 = -30.
                    sweepAngle = (float)(-(headingIn - headingOut + 360)) % 360;
                    startAngle = (float)headingIn;
                    break;
            }
            if (Math.Abs(sweepAngle) < 1) {
                return false;
            }
            float radius;
            double centerX, centerY;
            // Near a 180° reversal the two perpendicular lines are parallel and have no
            // intersection. The center is then taken as the midpoint of start and end: start (0,0)
            // and end (0,10) give center (0,5) and radius 5.
            if (Math.Abs(Math.Abs(sweepAngle) - 180) < 0.5) {
                double dx = endX - startX;
                double dy = endY - startY;
                radius = (float)Math.Sqrt(dx * dx + dy * dy) / 2;
                centerX = startX + 0.5 * dx;
                centerY = startY + 0.5 * dy;
            } else {
                // Otherwise the center is the intersection of the lines through the start and end
                // points perpendicular to the headings (heading + 90). It is solved as a 2×2
                // system with Cramer's rule, with y negated for screen coordinates.
                headingIn += 90;
                headingOut += 90;
                headingIn *= Math.PI / 180;
                headingOut *= Math.PI / 180;
                double cosIn = Math.Cos(headingIn);
                double sinIn = -Math.Sin(headingIn);
                double constIn = cosIn * startX + sinIn * -startY;
                double cosOut = Math.Cos(headingOut);
                double sinOut = -Math.Sin(headingOut);
                double constOut = cosOut * endX + sinOut * -endY;
                double determinant = cosIn * sinOut - cosOut * sinIn;
                centerX = (sinOut * constIn - sinIn * constOut) / determinant;
                centerY = -(cosIn * constOut - cosOut * constIn) / determinant;
                double dx = centerX - startX;
                double dy = centerY - startY;
                radius = (float)Math.Sqrt(dx * dx + dy * dy);
            }
            RectangleF rect = new RectangleF((float)(centerX - radius), (float)(centerY - radius), 2 * radius, 2 * radius);
            if (radius > 1) {
                path.AddArc(rect, startAngle, sweepAngle);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Items projected outside a ±120 box are skipped. The symbol and a label at (2,1) are
        /// drawn, and the translation is undone manually rather than with Save and Restore.
        /// </summary>
        void renderMapItemSymbol(Graphics g, Pen pen, Brush brush, MapItem mi) {
            float x, y;
            ToScreen(mi.lat, mi.lon, out x, out y);
            if (x < -120 || x > 120 || y < -120 || y > 120) {
                return;
            }
            g.TranslateTransform(x, y);
            g.DrawPath(pen, mapItemSymbols[mi.type]);
            display.DrawText(g, mi.label, textFont, brush, 2f, 1f);
            g.TranslateTransform(-x, -y);
        }

        /// <summary>
        /// Draws a runway rotated to its true heading relative to the map. Its length in feet is
        /// converted with 6076.12 ft per nm: 10000 ft at a scale of 2 gives about 3.29 units
        /// between two side lines at x = ±1.
        /// </summary>
        void renderSingleRunway(Graphics g, double rotationAngle, MapRunway runway) {
            float x, y;
            GraphicsState gs = g.Save();

            ToScreen(runway.lat, runway.lon, out x, out y);
            g.TranslateTransform(x, y);
            g.RotateTransform((float)(runway.trueHeading - rotationAngle));
            float runwayHeight = (float)(nauticalMilesPerScreenPixel * runway.length / 6076.12);
            g.DrawLine(routeDash, -1, 1 - runwayHeight, -1, 1);
            g.DrawLine(routeDash, 1, 1 - runwayHeight, 1, 1);
            // The centerline extensions run from 5 units out to 14.2 nm in both directions with
            // 6-6 dashes. The shared pen is reset to solid afterwards because waypoint and ownship
            // drawing also use it.
            routeDash.DashStyle = DashStyle.Custom;
            routeDash.DashPattern = new float[] { 6, 6 };
            g.DrawLine(routeDash, 0, 5, 0, (float)(14.2 * nauticalMilesPerScreenPixel));
            g.DrawLine(routeDash, 0, -5, 0, (float)(-14.2 * nauticalMilesPerScreenPixel));
            routeDash.DashStyle = DashStyle.Solid;
            g.Restore(gs);
        }
        /// <summary>
        /// Draws a CDU fix in green with a dashed 6-unit circle, then lines to its bearing and
        /// abeam end points, distance rings and radial end points. All of these are drawn relative
        /// to the fix after the translation.
        /// </summary>
        void renderCDUFix(Graphics g, CDUFixData fix, double rotationAngle) {
            float x, y;
            GraphicsState gs = g.Save();
            ToScreen(fix.lat, fix.lon, out x, out y);
            g.TranslateTransform(x, y);

            //draw symbol + name
            g.DrawPath(routePath, mapItemSymbols[fix.itemType]);
            display.DrawText(g, fix.name, textFont, Palette.greenBrush, 2f, 1f);

            g.DrawEllipse(runwayHeading, -3, -3, 6, 6);
            if (fix.bearings != null) {
                foreach (CDUFixBearing bearing in fix.bearings) {
                    float x1, y1;
                    ToScreen(bearing.endLat, bearing.endLon, out x1, out y1);
                    g.DrawLine(runwayHeading, 0, 0, x1 - x, y1 - y);
                }
            }

            if (fix.abeam.HasValue) {
                float x1, y1;
                ToScreen(fix.abeam.Value.endLat, fix.abeam.Value.endLon, out x1, out y1);
                g.DrawLine(runwayHeading, 0, 0, x1 - x, y1 - y);
            }

            if (fix.distances != null) {
                foreach (double distance in fix.distances) {
                    // A ring's radius is its distance times the scale: 5 nm at a scale of 2 gives
                    // r = 10. The label sits right-aligned just left of the ring. Values under 10
                    // show one decimal (2.5 gives "2.5"), and larger values are whole numbers (12
                    // gives "12").
                    float r = (float)(distance * nauticalMilesPerScreenPixel);
                    g.DrawEllipse(runwayHeading, -r, -r, 2 * r, 2 * r);
                    RectangleF rect = new RectangleF(-r - 30, -10, 29, 20);
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Center;
                    display.DrawText(g, string.Format(distance < 10 ? "{0:0.0}" : "{0:0}", distance), textFont, Palette.greenBrush, rect, sf);
                }
            }

            if (fix.radials != null) {
                // Radials are stored as flat latitude/longitude pairs, so the array is expected to
                // have an even length.
                for (int r = 0; r < fix.radials.Length; r += 2) {
                    float x1, y1;
                    ToScreen(fix.radials[r], fix.radials[r + 1], out x1, out y1);
                    g.DrawLine(runwayHeading, 0, 0, x1 - x, y1 - y);
                }
            }

            g.Restore(gs);
        }
        /// <summary>
        /// Draws a selected station and, if course lines are on, a dashed line through it along the
        /// selected course with the course and reciprocal values. A true isAllowedHeadingOn (the
        /// hideNav flag) skips the whole item.
        /// </summary>
        void renderSingleMapItem(Graphics g, MapItem mi, double rotationAngle, double magdecOfStation, float magRad, bool isAllowedHeadingOn) {
            if (isAllowedHeadingOn) {
                return;
            }
            // find XY and calculate rotation
            float mapItemX, mapItemY;

            //set heading input line
            float headingRotationAngle = (float)(magRad - rotationAngle + magdecOfStation + 360) % 360;
            if (headingRotationAngle <= 180)
                headingRotationAngle -= 90;
            else
                headingRotationAngle = (-360 + headingRotationAngle + 90);

            ToScreen(mi.lat, mi.lon, out mapItemX, out mapItemY);
            GraphicsState gs = g.Save();
            g.TranslateTransform(mapItemX, mapItemY);

            //draw symbol
            g.DrawPath(routePath, mapItemSymbols[mi.type]);
            display.DrawText(g, mi.label, textFont, Palette.greenBrush, 2f, 1f);

            if (showCourseLines && mi.type != MapItem.MapItemType.DME) {
                //rotate for drawing the input runway
                g.RotateTransform(headingRotationAngle);

                //draw input line
                routePath.DashStyle = DashStyle.Dash;
                // The dashed course line extends 400 nm each way from the station.
                float hw = (float)(400 * nauticalMilesPerScreenPixel);
                g.DrawLine(routePath, -hw, 0, hw, 0);
                routePath.DashStyle = DashStyle.Solid;

                //degrees writing
                RectangleF rect = new RectangleF(-13, -3, 10, 3);
                StringFormat sf = new StringFormat();
                sf.LineAlignment = StringAlignment.Near;

                sf.Alignment = StringAlignment.Far;
                // The course is truncated, not rounded: 90.7 gives "090" on the left and its
                // reciprocal "270" on the right.
                int deg = (int)(magRad);

                display.DrawText(g, string.Format("{0:000}", deg), textFont, Palette.greenBrush, rect, sf);

                rect.X += 16;
                sf.Alignment = StringAlignment.Near;
                display.DrawText(g, string.Format("{0:000}", (deg + 180) % 360), textFont, Palette.greenBrush, rect, sf);
            }

            g.Restore(gs);
        }
        /// <summary>
        /// Draws a white navaid marker of the given kind at a latitude/longitude, with no rotation.
        /// </summary>
        void renderNavAidMarker(Graphics g, double lat, double lon, NavAidKind kind) {
            float x, y;
            GraphicsState gs = g.Save();
            ToScreen(lat, lon, out x, out y);
            g.TranslateTransform(x, y);
            g.DrawPath(new Pen(Brushes.White, 0.4F), navAidSymbols[kind]);
            g.Restore(gs);
        }
        /// <summary>
        /// Draws a line from the current origin to the station and a radial label laid along it.
        /// The two +180 shifts cancel for radials 0–359: 45 becomes 225 and is labeled "R-045".
        /// </summary>
        void renderAngleLines(Graphics g, MapItem mi, int radial) {
            float x, y;
            GraphicsState gs = g.Save();
            ToScreen(mi.lat, mi.lon, out x, out y);
            g.DrawLine(routePath, 0, 0, x, y);
            // Atan2(x, -y) gives the bearing clockwise from up, and subtracting 90 turns it into a
            // GDI angle from +x. Points left of the origin get 180 added so the text is not drawn
            // upside down.
            float deg = (float)(Math.Atan2(x, -y) * 180 / Math.PI) - 90;
            if (x < 0) {
                deg += 180;
            }
            radial = (radial + 180) % 360;
            g.RotateTransform(deg);
            string s = string.Format("R-{0:000}", (radial + 180) % 360);
            float width = g.MeasureString(s, textFont).Width;
            // The label starts 5 units past the origin on the right side or ends 5 units before it
            // on the left, using the measured text width.
            RectangleF rect = new RectangleF(x > 0 ? 5 : -5 - width, -4, width, 3);
            display.DrawText(g, s, textFont, Palette.greenBrush, rect);
            g.Restore(gs);
        }

        /// <summary>
        /// Draws the terrain background. If the terrain renderer has no center, nothing is drawn
        /// and the stored position is left unchanged. The Graphics is moved to the terrain center,
        /// rotated by the map rotation and shifted by -100 so a 200×200 image is centered there.
        /// </summary>
        internal void RenderMap(Graphics g, double lat, double lon, double rotationAngle, double nauticalMilesPerScreenPixel, int range, double mapCenterAltitude, bool includeProfileData) {
            float x, y;
            double centerLat, centerLon;
            if (!TerrainRenderer.Instance.TryGetCenter(range, includeProfileData, out centerLat, out centerLon)) {
                return;
            }
            this.lat = lat;
            this.lon = lon;
            this.nauticalMilesPerScreenPixel = nauticalMilesPerScreenPixel;

            // With cached terrain on, the cached center is used so the reused bitmap is placed
            // where it was rendered, not where the terrain center is now.
            if (DisplayForm.instance.settings.Terrain && cachedLat.HasValue) {
                ToScreen(cachedLat.Value, cachedLon.Value, out x, out y);
            } else {
                ToScreen(centerLat, centerLon, out x, out y);
            }
            g.TranslateTransform(x, y);

            g.RotateTransform((float)(-rotationAngle));
            g.TranslateTransform(-100, -100);

            if (DisplayForm.instance.settings.Terrain) {
                bool moved = cachedLat != centerLat || cachedLon != centerLon;
                // A new bitmap is rendered when the center moves, the range changes or the
                // altitude drifts more than 100 ft. For example, 5000 ft to 5150 ft triggers a new
                // render.
                bool altitudeChanged = !cachedAltitude.HasValue || Math.Abs(cachedAltitude.Value - mapCenterAltitude) > 100;
                if (range != cachedRange) {
                    cacheValid = false;
                }

                if (!isRendering && (!cacheValid || altitudeChanged || moved)) {
                    isRendering = true;
                    cachedRange = range;
                    // A 1000×1000 premultiplied bitmap is rendered and later scaled into the
                    // 200×200 destination.
                    Bitmap tmpBitmap = new Bitmap(1000, 1000, PixelFormat.Format32bppPArgb);
                    using (Graphics tmpG = Graphics.FromImage(tmpBitmap)) {
                        tmpG.Clear(Color.Black);
                        TerrainRenderer.Instance.DrawTerrain(tmpG, (float)nauticalMilesPerScreenPixel, tmpBitmap.Width, tmpBitmap.Height, range, true);
                    }
                    cachedAltitude = mapCenterAltitude;
                    cachedLat = centerLat;
                    cachedLon = centerLon;
                    lock (bitmaps) {
                        bitmaps.Enqueue(tmpBitmap);
                    }
                    cacheValid = true;
                    isRendering = false;
                }

                if (cacheValid) {
                    lock (bitmaps) {
                        // Older bitmaps are disposed so only the newest remains at the head of the
                        // queue for Peek.
                        while (bitmaps.Count > 1) { bitmaps.Dequeue().Dispose(); }
                        if (bitmaps.Count > 0) {
                            var bm = bitmaps.Peek();
                            g.DrawImage(bm, new Rectangle(0, 0, 200, 200), 0, 0, bm.Width, bm.Height, GraphicsUnit.Pixel, display.Painter.GetImageAttributes());
                        }
                    }
                }

            } else {
                // Without cached terrain, the terrain is drawn straight into the target Graphics
                // on every call.
                TerrainRenderer.Instance.DrawTerrain(g, (float)nauticalMilesPerScreenPixel, 200, 200, range, false);
            }
        }

        /// <summary>
        /// Builds a clip that excludes a circle of radius twice the scale and a 100×100 rectangle
        /// below the origin, then puts the saved clip back.
        /// </summary>
        internal void ClipOutCircle(Graphics g) {
            using (GraphicsPath gp = new GraphicsPath()) {
                float r = (float)(nauticalMilesPerScreenPixel * 2);
                gp.AddEllipse(new RectangleF(-r, -r, r * 2, r * 2));
                Region clp = g.Clip;
                g.SetClip(gp, CombineMode.Exclude);
                //remove additional region
                g.SetClip(new Rectangle(-50, 0, 100, 100), CombineMode.Exclude);
                g.SetClip(clp, CombineMode.Replace);
            }
        }

        /// <summary>
        /// Draws the cloud layer outside a small circle around the aircraft. The rendering is
        /// skipped unless the display-mode and layer flags allow it, and outside mode 4 it also
        /// needs weather data at the current position.
        /// </summary>
        internal void ApplyRangeClip(Graphics g, double rotationAngle) {
            if (!CloudLayerRenderer.Instance.IsStandardMode || CloudLayerRenderer.LayerEnabled[1]) {
                if (CloudLayerRenderer.DisplayMode != 4) {
                    return;
                }
            }

            if (CloudLayerRenderer.DisplayMode != 4) {
                if (DisplayForm.instance.client.GetWeather(lat, lon, true) == null) {
                    return;
                }
            } else if (!CloudLayerRenderer.LayerEnabled[11]) {
                return;
            }

            // The clip excludes a circle of radius twice the scale and the rectangle from x -50 to
            // 50 and y 0 to 100 below the origin. The saved clip is put back after the cloud layer
            // is rendered.
            using (GraphicsPath gp = new GraphicsPath()) {
                float r = (float)(nauticalMilesPerScreenPixel * 2);
                gp.AddEllipse(new RectangleF(-r, -r, r * 2, r * 2));
                Region clp = g.Clip;
                g.SetClip(gp, CombineMode.Exclude);
                //remove additional region
                g.SetClip(new Rectangle(-50, 0, 100, 100), CombineMode.Exclude);
                CloudLayerRenderer.Instance.Render(g, lat, lon, rotationAngle, nauticalMilesPerScreenPixel, display.Painter.GetImageAttributes(), display.IncludeProfileData ? 0 : 1);
                g.SetClip(clp, CombineMode.Replace);
            }
        }

        /// <summary>
        /// Draws banded arcs at the target's distance, centered on its bearing relative to the
        /// heading, then orange edge ticks for the 40° sector. Each band is 1.2 units wide and
        /// split into two halves with swapped black and red colors. Bands stack outward until one
        /// nautical mile of width is used: a scale of 10 gives 9 bands.
        /// </summary>
        internal void DrawRangeRings(Graphics g, double targetLat, double targetLon) {
            RectangleF rect;
            double bearing = util.trueBearing(lat, lon, targetLat, targetLon) - trueHeading;
            float radius = (float)(util.distance(lat, lon, targetLat, targetLon) * nauticalMilesPerScreenPixel);
            float sweep = 40;
            float remaining = (float)(1 * nauticalMilesPerScreenPixel);
            float r = radius;
            bool black = true;
            while (remaining > 0) {
                rect = new RectangleF(-r, -r, r * 2, r * 2);
                radialCalculationPen.Width = 1.2F;
                radialCalculationPen.Color = black ? Color.Black : Color.Red;
                // Subtracting 90 converts a bearing measured from up into GDI's angle measured
                // from +x. For example, bearing 30 draws the first half from -80° and the second
                // from -60°, each 20° wide.
                g.DrawArc(radialCalculationPen, rect, (float)bearing - sweep / 2 - 90, sweep / 2);
                radialCalculationPen.Color = !black ? Color.Black : Color.Red;
                g.DrawArc(radialCalculationPen, rect, (float)bearing - 90, sweep / 2);
                r += radialCalculationPen.Width;
                remaining -= radialCalculationPen.Width;
                if (r < 0) {
                    break;
                }
                black = !black;
            }
            using (GraphicsPath outer = new GraphicsPath()) {
                float outerRadius = radius + (float)(1 * nauticalMilesPerScreenPixel);
                GraphicsState gs = null;
                if (outerRadius > 0) {
                    outer.AddEllipse(-outerRadius, -outerRadius, 2 * outerRadius, 2 * outerRadius);
                    gs = g.Save();
                    g.SetClip(outer, CombineMode.Exclude);
                }
                // Two 2° wedges mark the sector edges. They are drawn only outside the outer band
                // radius, and when that radius is not positive no clip is applied.
                g.FillPie(Palette.orangeBrush, -100, -100, 200, 200, (float)bearing - sweep / 2 - 1 - 90, 2);
                g.FillPie(Palette.orangeBrush, -100, -100, 200, 200, (float)bearing + sweep / 2 - 90, 2);
                if (gs != null) {
                    g.Restore(gs);
                }
            }
        }

        /// <summary>
        /// Matches a map item to a selection label. With the flag set it accepts VOR, VORDME or DME
        /// items, and without it ILSDME or WPT. DrawMap passes true for slots 0 and 1 only.
        /// </summary>
        bool isMapItemCorrect(MapItem mi, string label, bool isLocalizerFrequency) {
            if (mi.label != label) {
                return false;
            }
            if (isLocalizerFrequency) {
                if (mi.type == MapItem.MapItemType.VOR
                    || mi.type == MapItem.MapItemType.VORDME
                    || mi.type == MapItem.MapItemType.DME) {
                    return true;
                }
            }
            if (!isLocalizerFrequency) {
                if (mi.type == MapItem.MapItemType.ILSDME || mi.type == MapItem.MapItemType.WPT) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Draws the whole map layer for one frame and returns false only when no map data is
        /// available for the position. Layer order is: clouds and range rings, navaid overlays,
        /// selected stations, runways and CDU fixes, radial lines, divert points, heading
        /// indicator, routes and ownship. Later layers paint over earlier ones.
        /// </summary>
        internal bool DrawMap(Graphics g,
                                            double rotationAngle,
                                            double lat,
                                            double lon,
                                            double nauticalMilesPerScreenPixel,
                                            string[] mapItemSelections,
                                            double[] courses,
                                            double deviation,
                                            double mapCenterAltitude,
                                            double[] rangeRingTargets,
                                            NavigationDisplay nd) {
            if (mapRegion != null && !mapRegion.IsAtCenter(lat, lon)) {
                mapRegion = null;
            }

            if (mapRegion == null) {
                mapRegion = DisplayForm.instance.client.GetMapData(lat, lon);
            }

            if (mapRegion == null) {
                return false;
            }

            // The projection state is stored before any drawing so every helper projects with this
            // frame's values. The rotation angle also serves as the heading.
            trueHeading = rotationAngle;
            this.nauticalMilesPerScreenPixel = nauticalMilesPerScreenPixel;
            this.lat = lat;
            this.lon = lon;
            this.trueAltitude = mapCenterAltitude;

            if (CloudLayerRenderer.LayerEnabled[0]) {
                if (CloudLayerRenderer.DisplayMode == 4 || display.Efis.mapOptions[0] && display.Efis.mode != EfisModeEnum.PLN && (!display.Efis.centerMode || display.Efis.mode != EfisModeEnum.APP)) {
                    CloudLayerRenderer.RenderVersions[display.IncludeProfileData ? 0 : 1] = display.Efis.zoom;
                    ApplyRangeClip(g, rotationAngle - deviation);
                }
                if (display.Efis.mode != EfisModeEnum.PLN && rangeRingTargets != null && rangeRingTargets.Length != 0 && !CloudLayerRenderer.LayerEnabled[2]) {
                    // Targets are triplets, and only the first two values of each (latitude,
                    // longitude) are used. Integer division drops a partial triplet: a length of 7
                    // gives two rings.
                    for (int i = 0; i < rangeRingTargets.Length / 3; i++) {
                        DrawRangeRings(g, rangeRingTargets[i * 3], rangeRingTargets[i * 3 + 1]);
                    }
                }
            }

            if (display.Efis.mapOptions[3] && display.Efis.mode == EfisModeEnum.MAP) {
                // Zoom above 160 uses the wide set, above 80 the medium set, and otherwise the
                // narrow set. For example, zoom 120 uses the medium set.
                var points = display.Efis.zoom > 160 ? mapRegion.WideMatches : display.Efis.zoom > 80 ? mapRegion.MediumMatches : mapRegion.NarrowMatches;
                foreach (MapItem mi in points) {
                    renderMapItemSymbol(g, divertRoute, Palette.blueBrush, mi);
                }
            }

            string[] picks = mapItemSelections;
            //select the map items
            for (int i = 0; i < selectedMapItems.Length; i++) {
                if (picks == null || (selectedMapItems[i] != null && selectedMapItems[i].label != picks[i])) {
                    selectedMapItems[i] = null;
                }
            }

            if (display.Efis.mode == EfisModeEnum.MAP || display.Efis.mode == EfisModeEnum.PLN) {
                if (display.Efis.mapOptions[1]) {
                    // Zoom above 40 uses the loose set, and otherwise the tight set. A later match
                    // overwrites an earlier one in the same slot, and only VOR, VORDME, DME and
                    // NDB items are drawn here.
                    IEnumerable<MapItem> points = display.Efis.zoom > 40 ? mapRegion.LooseMatches : mapRegion.TightMatches;
                    foreach (MapItem mi in points) {
                        if (picks != null) {
                            for (int i = 0; i < picks.Length; i++) {
                                if (isMapItemCorrect(mi, picks[i], i <= 1)) {
                                    selectedMapItems[i] = mi;
                                }
                            }
                        }
                        if (mi.type == MapItem.MapItemType.VOR || mi.type == MapItem.MapItemType.VORDME || mi.type == MapItem.MapItemType.DME || mi.type == MapItem.MapItemType.NDB) {
                            renderMapItemSymbol(g, divertRoute, Palette.blueBrush, mi);
                        }
                    }
                } else {
                    // With option 1 off, the tight set is searched only if some slot with a
                    // selection is still empty, so steady selections cost no search.
                    bool found = false;
                    if (picks != null) {
                        for (int i = 0; i < selectedMapItems.Length; i++) {
                            if (selectedMapItems[i] == null && picks[i] != null) {
                                found = true;
                                break;
                            }
                        }
                    }
                    if (found) {
                        IEnumerable<MapItem> points = mapRegion.TightMatches;
                        foreach (MapItem mi in points) {
                            for (int i = 0; i < picks.Length; i++) {
                                if (isMapItemCorrect(mi, picks[i], i <= 1)) {
                                    selectedMapItems[i] = mi;
                                }
                            }
                        }
                    }
                }

                // If no map item matched, a placeholder VOR with an empty label is placed at the
                // ILS position so the course line can still be drawn.
                if (selectedMapItems[0] == null && ils1Available) {
                    selectedMapItems[0] = new MapItem(MapItem.MapItemType.VOR, "", ils1Lat, ils1Lon);
                }

                if (selectedMapItems[1] == null && ils2Available) {
                    selectedMapItems[1] = new MapItem(MapItem.MapItemType.VOR, "", ils2Lat, ils2Lon);
                }

                if (selectedMapItems[0] != null) {
                    // The deviation argument is passed as the station's magnetic variation, and
                    // courses must hold at least two entries.
                    renderSingleMapItem(g, selectedMapItems[0], rotationAngle, deviation, (float)courses[0], hideNav1);
                }

                if (selectedMapItems[1] != null) {
                    renderSingleMapItem(g, selectedMapItems[1], rotationAngle, deviation, (float)courses[1], hideNav2);
                }

                for (int i = 2; i < 4; i++) {
                    if (selectedMapItems[i] != null) {
                        renderMapItemSymbol(g, routePath, Palette.greenBrush, selectedMapItems[i]);
                    }
                }
                if (display.Route != null) {
                    foreach (MapRunway mr in display.Route.runways) {
                        if (mr != null)
                            renderSingleRunway(g, rotationAngle, mr);
                    }

                    if (display.Route.cduFixData != null) {
                        foreach (CDUFixData cdf in display.Route.cduFixData) {
                            renderCDUFix(g, cdf, rotationAngle);
                        }
                    }

                }

                // Markers need both values of a pair. A NaN in either one hides that marker. The
                // values are used as latitude/longitude pairs.
                if (display.Efis.mapOptions[5]) {
                    if (selectedMapItems[0] != null) {
                        renderAngleLines(g, selectedMapItems[0], radial1);
                    }
                    if (selectedMapItems[1] != null) {
                        renderAngleLines(g, selectedMapItems[1], radial2);
                    }

                    if (!double.IsNaN(display.PointerAngles[0]) && !double.IsNaN(display.PointerAngles[1])) {
                        renderNavAidMarker(g, display.PointerAngles[0], display.PointerAngles[1], NavAidKind.Vor);
                    }
                    if (!double.IsNaN(display.PointerAngles[2]) && !double.IsNaN(display.PointerAngles[3])) {
                        renderNavAidMarker(g, display.PointerAngles[2], display.PointerAngles[3], NavAidKind.Vor);
                    }
                    if (!double.IsNaN(display.SymbolPositions[0]) && !double.IsNaN(display.SymbolPositions[1])) {
                        renderNavAidMarker(g, display.SymbolPositions[0], display.SymbolPositions[1], NavAidKind.Dme);
                    }
                    if (!double.IsNaN(display.SymbolPositions[2]) && !double.IsNaN(display.SymbolPositions[3])) {
                        renderNavAidMarker(g, display.SymbolPositions[2], display.SymbolPositions[3], NavAidKind.Dme);
                    }
                }

                //draw divert paths 
                if (display.Efis.mapOptions[2] && display.Efis.zoom <= 40) {
                    foreach (MapItem item in mapRegion.ClosestMatches) {
                        renderMapItemSymbol(g, divertRoute, Palette.blueBrush, item);
                    }
                }

                // The clip is cleared for the heading indicator so the map clip does not cut it,
                // and restored afterwards.
                if (display.Efis.mode == EfisModeEnum.MAP) {
                    Region clp = g.Clip;
                    g.ResetClip();

                    display.DrawHeadingIndicator(g, 0);

                    g.SetClip(clp, CombineMode.Replace);
                }
                // Routes are drawn in the order active, intercept, modified, so the modified route
                // is on top. An exception stops the remaining route drawing for this frame without
                // failing the call.
                try {
                    //render route 
                    if (display.Route != null) {
                        if (display.Route.actRoute != null) {
                            renderRoute(g, display.Route.actRoute, display.Route.activeLeg, rotationAngle, RouteKind.Active);
                        }
                        if (display.Route.interceptRoute != null) {
                            renderRoute(g, display.Route.interceptRoute, null, rotationAngle, RouteKind.Intercept);
                        }
                        if (display.Route.modRoute != null) {
                            renderRoute(g, display.Route.modRoute, display.Route.activeLeg, rotationAngle, RouteKind.Modified);

                            if (display.Route.modInterceptCourse != null) {
                                //draw line
                                float x, y, x2, y2;
                                double lat2 = 0, lon2 = 0;
                                // modInterceptCourse holds the course at index 0 and the latitude
                                // and longitude at 1 and 2. The line is extended 200 each way
                                // along that course.
                                ToScreen(display.Route.modInterceptCourse[1], display.Route.modInterceptCourse[2], out x, out y);

                                util.translate(display.Route.modInterceptCourse[1], display.Route.modInterceptCourse[2], display.Route.modInterceptCourse[0], 200, out lat2, out lon2);
                                ToScreen(lat2, lon2, out x2, out y2);
                                g.DrawLine(runwayProjection, x, y, x2, y2);

                                util.translate(display.Route.modInterceptCourse[1], display.Route.modInterceptCourse[2], display.Route.modInterceptCourse[0], -200, out lat2, out lon2);
                                ToScreen(lat2, lon2, out x2, out y2);
                                g.DrawLine(runwayProjection, x, y, x2, y2);
                            }
                        }
                    }
                } catch { }

            }

            if (display.Efis.mode == EfisModeEnum.PLN) {
                // Draw ownship symbol
                try {
                    float x, y;
                    // The ownship symbol is placed at the display's position and rotated by the
                    // value read from nd.BarometerInHg.
                    ToScreen(nd.Latitude, nd.Longitude, out x, out y);
                    g.TranslateTransform(x, y);
                    g.RotateTransform((float)nd.BarometerInHg);
                    g.DrawPath(routeDash, aircraftSymbol);
                } catch {
                }
            }
            return true;
        }

        /// <summary>
        /// Keys for the navaid marker shapes built in the constructor.
        /// </summary>
        private enum NavAidKind {
            Vor = 0,
            Dme = 1,
        }

        /// <summary>
        /// Selects the TCAS symbol shape and label color. Normal is drawn hollow, and all other
        /// levels are filled.
        /// </summary>
        private enum TcasLevel {
            Normal = 0,
            Attention = 1,
            Amber = 2,
            Red = 3,
        }

        /// <summary>
        /// Selects the route pen's color and dash style in renderRoute.
        /// </summary>
        private enum RouteKind {
            Active = 0,
            Modified = 1,
            Intercept = 2,
            Unused = 3,
        }

        /// <summary>
        /// Chooses the trend arrow in the TCAS legend: Left for climb, Right for descend, Centered
        /// for none.
        /// </summary>
        private enum AltitudeLabelSide {
            Left = 0,
            Right = 1,
            Centered = 2,
        }

        /// <summary>
        /// A leg-distance label position in untranslated screen coordinates, collected while legs
        /// are built and drawn after the transform is restored.
        /// </summary>
        private struct LabelPoint {
            public float X;
            public float Y;
            public string Text;
        }
    }

}
