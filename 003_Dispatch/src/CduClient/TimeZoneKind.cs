/*
 * Classifies a zone as unspecified, UTC, or local west or east of UTC.
 */
namespace CduClient
{
    internal enum TimeZoneKind
    {
        Unspecified,
        Utc,
        LocalWestOfUtc,
        LocalEastOfUtc
    }
}
