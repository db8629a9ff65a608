/*
 * The codes count upward from -102, so Error101 is -101 and Error80 is -80.
 */
namespace AircraftSystems
{
	internal enum ErrorCode
	{
		Error102 = -102,
		Error101,
		Error100,
		Error99,
		Error98,
		Error97,
		Error96,
		Error95,
		Error94,
		Error93,
		Error92,
		Error91,
		Error90,
		Error89,
		Error88,
		Error87,
		Error86,
		Error85,
		Error84,
		Error83,
		Error82,
		Error81,
		Error80
	}
}
