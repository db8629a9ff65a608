/// <summary>
/// Two single-letter string constants used as suffix markers.
/// </summary>
struct SuffixMarkers
{
    public const string ShortMarker = "s";
    public const string UnitMarker = "u";
}
