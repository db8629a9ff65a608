/*
 * Time zone kinds: unspecified, UTC, or local west or east of UTC.
 */
namespace App.Codec
{
    internal enum TimeZoneMode
    {
        Unspecified = 0,
        Utc = 1,
        LocalWestOfUtc = 2,
        LocalEastOfUtc = 3,
    }
}
