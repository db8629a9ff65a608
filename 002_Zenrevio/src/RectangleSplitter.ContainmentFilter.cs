/// <summary>
/// The map query's filter, other half (in no source): whether an airport or a navaid lies in the requested area.
/// The area's X runs over latitude (X1 north, X2 south) and its Y over longitude (Y1 west, Y2 east), as
/// Rect(BinaryReader) reads a shape file's box.
/// </summary>
public partial class RectangleSplitter
{
  private sealed partial class ContainmentFilter
  {
    public bool MatchesLayer(Airport airport)
    {
      return Contains(airport.Latitude, airport.Longitude);
    }

    public bool MatchesMarker(MapNavaidItem item)
    {
      return Contains(item.Latitude, item.Longitude);
    }

    private bool Contains(double latitude, double longitude)
    {
      return latitude <= SourceRect.X1 && latitude >= SourceRect.X2 && longitude >= SourceRect.Y1 && longitude <= SourceRect.Y2;
    }
  }
}
