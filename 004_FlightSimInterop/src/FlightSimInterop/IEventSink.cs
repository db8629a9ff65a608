/*
 * Contract whose one method receives an IDrawingContext and returns nothing.
 */
namespace FlightSimInterop;

internal interface IEventSink
{
	void Dispatch(IDrawingContext p0);
}
