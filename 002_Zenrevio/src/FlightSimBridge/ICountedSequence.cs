/*
 * Covariant enumerable that also exposes its element count without enumerating.
 */
namespace FlightSimBridge;

using System.Collections.Generic;

internal interface ICountedSequence<out T> : IEnumerable<T>
{
  int Count { get; }
}
