/*
 * Public choice of date format, numbered from None at 0 through DateTimeOffset at 2.
 */
namespace FlightSimInterop;

public enum DateFormatKind
{
	None,
	DateTime,
	DateTimeOffset
}
