/*
 * Supplies a latitude and a longitude as doubles.
 */
namespace AircraftSystems
{
	public interface IPositionProvider
	{
		double GetLatitude();

		double GetLongitude();
	}
}
