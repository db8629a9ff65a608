/*
 * Four simulator kinds; MSFS is zero, so it is the default value.
 */
namespace FlightSimInterop;

internal enum SimulatorKind
{
	MSFS,
	XPlane,
	Embedded,
	SimConnect
}
