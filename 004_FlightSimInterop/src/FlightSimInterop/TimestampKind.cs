/*
 * Public four-value enum; Local is zero and therefore the default.
 */
namespace FlightSimInterop;

public enum TimestampKind
{
	Local,
	Utc,
	Unspecified,
	RoundtripKind
}
