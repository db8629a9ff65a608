/*
 * Three handling choices; Error is zero, so it is the default value.
 */
namespace AircraftSystems
{
	public enum ErrorHandling
	{
		Error,
		Ignore,
		Serialize
	}
}
