/*
 * Covariant enumerable that also exposes its element Count.
 */
using System.Collections;
using System.Collections.Generic;

namespace FlightSimInterop;

internal interface IReadOnlySequence<out T0> : IEnumerable<T0>, IEnumerable
{
	int Count { get; }
}
