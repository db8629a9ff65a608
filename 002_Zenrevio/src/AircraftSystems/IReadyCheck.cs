/*
 * A single boolean query reporting readiness, separate from the connection check.
 */
namespace AircraftSystems
{
	internal interface IReadyCheck
	{
		bool IsReady();
	}
}
