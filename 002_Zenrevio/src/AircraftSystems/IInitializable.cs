/*
 * One parameterless setup hook, Initialize, for implementers to perform their setup.
 */
namespace AircraftSystems
{
	public interface IInitializable
	{
		void Initialize();
	}
}
