/*
 * Line dash styles, from Solid at 0 through Custom at 5.
 */
namespace FlightSimInterop;

internal enum LineStyle
{
	Solid,
	Dash,
	Dot,
	DashDot,
	DashDotDot,
	Custom
}
