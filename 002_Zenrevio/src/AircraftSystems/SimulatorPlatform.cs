/*
 * Four platform choices valued 0 to 3; MSFS is zero and the default.
 */
namespace AircraftSystems
{
	public enum SimulatorPlatform
	{
		MSFS,
		XPlane,
		Embedded,
		SimConnect
	}
}
