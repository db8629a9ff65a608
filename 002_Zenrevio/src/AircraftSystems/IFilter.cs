/*
 * Generic predicate contract: Matches reports whether a T1 item passes.
 */
namespace AircraftSystems
{
	internal interface IFilter<T0, T1>
	{
		bool Matches(T1 item);
	}
}
