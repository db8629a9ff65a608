/*
 * Supplies an equality comparer; T is contravariant for broader element types.
 */
using System.Collections.Generic;

namespace FlightSimBridge;

internal interface IComparerProvider<in T>
{
  IEqualityComparer<T> Comparer { get; }
}
