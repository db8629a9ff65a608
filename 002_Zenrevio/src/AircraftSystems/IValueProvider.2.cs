/*
 * Returns a value as object, so value types come back boxed.
 */
namespace AircraftSystems
{
	internal interface IValueProvider
	{
		object GetValue();
	}
}
