/*
 * Computes a distance and a bearing from a SeatLayout and two numbers, and exposes an Earth
 * radius.
 */
namespace AircraftSystems
{
	internal interface IGeoCalculator
	{
		double ComputeDistance(SeatLayout p0, double p1, double p2);

		double ComputeBearing(SeatLayout p0, double p1, double p2);

		double EarthRadius { get; }
	}
}
