/*
 * Pending is zero and the default; Succeeded, Faulted and Canceled are 1 to 3.
 */
namespace AircraftSystems
{
	internal enum TaskState
	{
		Pending,
		Succeeded,
		Faulted,
		Canceled
	}
}
