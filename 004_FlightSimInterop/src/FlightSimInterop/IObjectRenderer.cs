/*
 * Contract that turns any object into a string.
 */
namespace FlightSimInterop;

internal interface IObjectRenderer
{
	string Render(object p0);
}
