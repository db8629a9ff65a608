/*
 * Time zone kinds: unspecified, UTC, or local west or east of UTC.
 */
namespace AlteLin
{
    enum TimeZoneKind
    {
        Unspecified,
        Utc,
        LocalWestOfUtc,
        LocalEastOfUtc
    }
}
