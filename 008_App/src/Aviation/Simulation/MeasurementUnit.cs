/*
 * Units for angles (radians, degrees) and for distance (meters).
 */
namespace Aviation.Simulation
{
	internal enum MeasurementUnit
	{
		RADIANS,
		DEGREES,
		METERS
	}
}
