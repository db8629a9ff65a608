/*
 * A generic predicate over T1 values that answers through Matches with a boolean.
 */
using CduClient;

namespace CduClient;

internal interface IMatcher<T0, T1>
{
	bool Matches(T1 value);
}
