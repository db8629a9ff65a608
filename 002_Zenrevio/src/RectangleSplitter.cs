/*
 * Builds, lazily, the ordered sequence of layer renderers for a map area, and defines the
 * rectangle type those queries use. GetRenderers stores the area in a ContainmentFilter and turns
 * the flag array into per-layer switches, where a null array turns on every layer. It then yields
 * renderers in a fixed order: shapes, runway ILS and airports, navaid labels, nav point labels,
 * text, scene and aircraft. Because it is an iterator, none of the queries run until the caller
 * enumerates the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlteLin;
using ZenreVio;

public partial class RectangleSplitter
{
  /// <summary>
  /// The base implementation draws nothing, so a type that does not override it adds no output.
  /// </summary>
  public virtual void Render(Canvas canvas, RectangleSplitter.Rect area)
  {
  }

  public static IEnumerable<RectangleSplitter> GetRenderers(
    RectangleSplitter.Rect source,
    double tolerance,
    int[] flags)
  {
    ContainmentFilter filter = new ContainmentFilter();
    filter.SourceRect = source;
    // Each switch is true when flags is null or contains that layer's number. For example, flags
    // {2,3} turns on only runways and airports among these switches.
    bool showStations = flags == null || flags.Contains(0);
    bool showFixes = flags == null || flags.Contains(1);
    bool showRunways = flags == null || flags.Contains(2);
    bool showText = flags == null || flags.Contains(8);
    bool showAirports = flags == null || flags.Contains(3);
    bool showAircraft = flags == null || flags.Contains(9);
    bool showSceneFirst = flags == null || flags.Contains(4);
    bool showSceneSecond = flags == null || flags.Contains(5);

    // Shape results are yielded whatever the flags contain.
    foreach (RectangleSplitter shape in ShapeFile.QueryShapes(filter.SourceRect, tolerance))
      yield return shape;

    if (showAirports | showRunways)
    {
      foreach (Airport airport in Airport.GetAllAirports().Where(filter.MatchesLayer))
      {
        if (showRunways)
        {
          // Only runways whose ILS is non-null produce a renderer, sized from the distance between
          // the runway position and its ILS.
          foreach (Airport.Runway runway in airport.GetRunways().Where(r => r.Ils != null))
            yield return new PolygonRenderer(runway.Latitude, runway.Longitude, runway.Ils.CalculateDistance(runway.Latitude, runway.Longitude), runway.Ils.Kind, runway.Ils.Identifier, tolerance);
        }
        if (showAirports)
          yield return new GraphicRenderer(airport, tolerance);
      }
    }

    foreach (MapNavaidItem item in Tiling.TilingGrid.GetMapNavaidItems().Where(filter.MatchesMarker))
    {
      // Categories 1, 2 and 4 fall under the station switch and 5 and 6 under the fix switch. Any
      // other category is skipped, even when flags is null.
      if ((showStations && (item.Category == 1 || item.Category == 2 || item.Category == 4)) || (showFixes && (item.Category == 5 || item.Category == 6)))
        yield return new TextLabelRenderer(item.Latitude, item.Longitude, tolerance, item.Label + " " + item.Tooltip, item.Category, item.IsSelected);
    }

    if (flags == null || flags.Contains(6))
    {
      foreach (NavPoint point in Tiling.TilingGrid.GetNavPoints(filter.SourceRect.X2, filter.SourceRect.X1, filter.SourceRect.Y2, filter.SourceRect.Y1))
        yield return new TextLabelRenderer(point.Latitude, point.Longitude, tolerance, point.Name, 0, false);
    }

    if (showText)
    {
      // The text layer yields two renderers, in this order.
      yield return new TextSplitRenderer();
      yield return new LineRenderer();
    }

    if (showSceneFirst | showSceneSecond)
      yield return new SceneLayer(showSceneFirst, showSceneSecond, tolerance);

    // Aircraft are yielded last, after every other layer.
    if (showAircraft)
      yield return new AircraftRenderer(AircraftController.Instance.Lower, AircraftController.Instance.Upper, AircraftController.Instance.Ratio);
  }

  /// <summary>
  /// The overlap test treats X1 as the upper X bound and Y1 as the lower Y bound.
  /// </summary>
  public class Rect
  {
    public double X1;
    public double X2;
    public double Y1;
    public double Y2;

    public Rect()
    {
    }

    public Rect(double x1, double y1, double x2, double y2)
    {
      this.X1 = x1;
      this.X2 = x2;
      this.Y1 = y1;
      this.Y2 = y2;
    }

    /// <summary>
    /// Reads four doubles in the order Y1, X2, Y2, X1, which differs from the public constructor's
    /// argument order.
    /// </summary>
    public Rect(BinaryReader reader)
    {
      this.Y1 = reader.ReadDouble();
      this.X2 = reader.ReadDouble();
      this.Y2 = reader.ReadDouble();
      this.X1 = reader.ReadDouble();
    }

    /// <summary>
    /// True when the two areas overlap (the shape query's Intersects test).
    /// </summary>
    public bool Contains(RectangleSplitter.Rect other)
    {
      // Example: with this X2=10, X1=20 and other X2=15, X1=25, both X checks pass (15 <= 20 and
      // 25 >= 10). The Y checks then need other.Y1 <= this.Y2 and other.Y2 >= this.Y1.
      return other.X2 <= this.X1 && other.X1 >= this.X2 && other.Y1 <= this.Y2 && other.Y2 >= this.Y1;
    }
  }

  private sealed partial class ContainmentFilter
  {
    /// <summary>
    /// Set once by GetRenderers, then read by the shape and nav point queries.
    /// </summary>
    public RectangleSplitter.Rect SourceRect;
  }
}
