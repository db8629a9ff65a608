/*
 * Exposes one parameterless ActivateOptions call that implementers use to apply their configured
 * options.
 */
namespace AircraftSystems
{
	internal interface IOptionHandler
	{
		#region	Public methods
		void
	ActivateOptions();

		#endregion
	}
}
