/*
 * Supplies two double readings, each returned by its own call.
 */
namespace AircraftSystems
{
	public interface IMeasurementSource
	{
		double ReadPrimary();
		double ReadSecondary();
	}
}
