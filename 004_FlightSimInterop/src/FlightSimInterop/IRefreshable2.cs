/*
 * A single Refresh method for objects that can be told to update.
 */
namespace FlightSimInterop;

internal interface IRefreshable2
{
	void Refresh();
}
