/*
 * Time zone kind: unspecified at zero, UTC, or local west or east of UTC.
 */
namespace App.Diagnostics {
internal enum TimeZoneKind {
Unspecified = 0,
Utc = 1,
LocalWestOfUtc = 2,
LocalEastOfUtc = 3,


}}
