/*
 * Describes one navaid drawn on a map. The constructor copies identity, position, category,
 * bearing, priority and the optional altitude and sequence number into public fields. Item type,
 * rank, magnitude, order, display text and tooltip are each computed on every read by a delegate
 * fetched from Module1.Invoke and given this item.
 */
using BeldaLor;

public class MapNavaidItem
{
    public int Id;
    public string Label;
    public string IcaoCode;
    public double Latitude;
    public double Longitude;
    public bool IsSelected;
    public byte Category;
    public float Bearing;
    public short Priority;
    /// <summary>
    /// Altitude and SequenceNumber stay null unless they are passed to the constructor.
    /// </summary>
    public double? Altitude;
    public int? SequenceNumber;

    /// <summary>
    /// Nothing is cached here, so every read repeats both the lookup and the call.
    /// </summary>
    public MapItem.MapItemType ItemType =>
        ((ItemTypeGetter)Module1.Invoke.Invoke(12645)).Invoke(this);

    public int Rank =>
        ((RankGetter)Module1.Invoke.Invoke(12646)).Invoke(this);

    public double Magnitude =>
        ((MagnitudeGetter)Module1.Invoke.Invoke(12647)).Invoke(this);

    public int Order =>
        ((OrderGetter)Module1.Invoke.Invoke(12648)).Invoke(this);

    public string DisplayText =>
        ((DisplayTextGetter)Module1.Invoke.Invoke(12649)).Invoke(this);

    public string Tooltip =>
        ((TooltipGetter)Module1.Invoke.Invoke(12650)).Invoke(this);

    /// <summary>
    /// The parameter order differs from the field order: category and bearing come before
    /// isSelected and the coordinates.
    /// </summary>
    public MapNavaidItem(int id, string label, string icaoCode, byte category, float bearing, bool isSelected, double latitude, double longitude,
        short priority, double? altitude = null, int? sequenceNumber = null)
    {
        Id = id;
        Label = label;
        IcaoCode = icaoCode;
        Category = category;
        Bearing = bearing;
        Latitude = latitude;
        Longitude = longitude;
        IsSelected = isSelected;
        Priority = priority;
        Altitude = altitude;
        SequenceNumber = sequenceNumber;
    }

    private delegate MapItem.MapItemType ItemTypeGetter(MapNavaidItem item);

    private delegate int RankGetter(MapNavaidItem item);

    private delegate double MagnitudeGetter(MapNavaidItem item);

    private delegate int OrderGetter(MapNavaidItem item);

    private delegate string DisplayTextGetter(MapNavaidItem item);

    private delegate string TooltipGetter(MapNavaidItem item);
}
