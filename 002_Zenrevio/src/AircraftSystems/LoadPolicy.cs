/*
 * Says whether an item is ignored or loaded, with Ignore as 0.
 */
namespace AircraftSystems
{
	public enum LoadPolicy
	{
		Ignore,
		Load
	}
}
