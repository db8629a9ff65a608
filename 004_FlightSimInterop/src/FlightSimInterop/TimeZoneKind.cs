/*
 * Time zone kinds: Unspecified at 0, then Utc and two local kinds.
 */
namespace FlightSimInterop;

internal enum TimeZoneKind
{
	Unspecified,
	Utc,
	LocalWestOfUtc,
	LocalEastOfUtc
}
