/*
 * Tests a TValue; TSource appears only as a type parameter and not in Matches.
 */
namespace Aviation.Simulation
{
	internal interface IPredicate<TSource, TValue>
	{
		bool Matches(TValue value);
	}
}
