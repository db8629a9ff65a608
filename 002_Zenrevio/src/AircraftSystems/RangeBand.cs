/*
 * Three range bands, Near, Center and Far, numbered 0 to 2.
 */
namespace AircraftSystems
{
	public enum RangeBand
	{
		Near,
		Center,
		Far
	}
}
