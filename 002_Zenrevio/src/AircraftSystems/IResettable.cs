/*
 * Exposes one parameterless Reset call with no result.
 */
namespace AircraftSystems
{
	public interface IResettable
	{
		void Reset();
	}
}
