/*
 * Zone kind of a date value: unspecified, UTC, or local.
 */
namespace App.Sequences
{
    internal enum DateTimeZoneKind
    {
        Unspecified = 0,
        Utc = 1,
        LocalWestOfUtc = 2,
        LocalEastOfUtc = 3,
    }
}
