/*
 * Protocol variant selector in which Pure is zero and the two extended modes follow it.
 */
namespace AircraftSystems
{
	public enum ProtocolMode
	{
		Pure = 0,
		FSExtended = 1,
		GalbeRiaExtended = 2
	}
}
