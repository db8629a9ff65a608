/*
 * Generic predicate over TValue; TSource appears only as a type parameter.
 */
namespace FlightSimBridge
{
	internal interface IMatcher<TSource, TValue>
	{
		bool Matches(TValue value);
	}
}
