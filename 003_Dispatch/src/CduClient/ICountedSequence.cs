/*
 * A covariant enumerable that also exposes its element count through Count.
 */
using System.Collections;
using System.Collections.Generic;
using CduClient;

namespace CduClient;

internal interface ICountedSequence<out T0> : IEnumerable<T0>, IEnumerable
{
	int Count { get; }
}
