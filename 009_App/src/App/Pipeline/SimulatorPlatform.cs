/*
 * Lists the simulator platforms that the program can target, with MSFS as zero.
 */
namespace App.Pipeline
{
	internal enum SimulatorPlatform
	{
		MSFS,
		XPlane,
		Embedded,
		SimConnect
	}
}
