/*
 * Contract with one parameterless, void Activate method.
 */
namespace AircraftSystems
{
	internal interface IResettable3
	{
		void Activate();
	}
}
