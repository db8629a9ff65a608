/*
 * Contract with a single parameterless method that returns nothing.
 */
namespace FlightSimInterop;

internal interface IEventFilterBase
{
	void ActivateOptions();
}
