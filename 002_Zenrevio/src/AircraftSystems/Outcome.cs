/*
 * Failed is explicitly zero, so default(Outcome) is Failed.
 */
namespace AircraftSystems
{
	internal enum Outcome
	{
		Failed = 0,
		Succeeded = 1,
	}
}
