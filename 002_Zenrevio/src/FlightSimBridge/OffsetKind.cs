/*
 * Offset kinds for time values; Unspecified is the zero default value.
 */
namespace FlightSimBridge;

internal enum OffsetKind
{
  Unspecified = 0,
  Utc = 1,
  LocalWestOfUtc = 2,
  LocalEastOfUtc = 3,
}
