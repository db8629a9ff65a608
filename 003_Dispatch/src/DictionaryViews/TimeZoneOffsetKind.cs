/*
 * Tells whether a time has no zone, is UTC, or has a local offset west or east of UTC.
 */
namespace DictionaryViews
{
    internal enum TimeZoneOffsetKind
    {
        Unspecified = 0,
        Utc = 1,
        LocalWestOfUtc = 2,
        LocalEastOfUtc = 3,
    }
}
