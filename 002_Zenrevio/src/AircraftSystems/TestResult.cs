/*
 * PENDING is zero, so unset results read pending; PASSED is 1, FAILED 2.
 */
namespace AircraftSystems
{
	internal enum TestResult
	{
		PENDING,
		PASSED,
		FAILED
	}
}
