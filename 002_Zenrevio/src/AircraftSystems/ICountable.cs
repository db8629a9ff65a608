/*
 * Exposes a read-only count of items.
 */
namespace AircraftSystems
{
	internal interface ICountable
	{
		int Count { get; }
	}
}
