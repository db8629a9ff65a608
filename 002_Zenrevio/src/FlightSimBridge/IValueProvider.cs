/*
 * Yields a value typed as object, so callers cast it to the type they expect.
 */
namespace FlightSimBridge;

internal interface IValueProvider
{
	object GetValue();
}
