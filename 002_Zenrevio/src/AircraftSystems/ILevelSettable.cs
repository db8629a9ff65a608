/*
 * Lets callers assign a level as a plain integer through one method.
 */
namespace AircraftSystems
{
	public interface ILevelSettable
	{
		void SetLevel(int level);
	}
}
