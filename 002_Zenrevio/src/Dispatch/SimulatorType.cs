/*
 * Supported simulator kinds; MSFS is zero, the default value.
 */
namespace Dispatch
{
	public enum SimulatorType
	{
		MSFS,
		XPlane,
		Embedded,
		SimConnect
	}
}
