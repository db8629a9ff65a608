/*
 * Exposes an equality comparer; contravariant T lets a base-type provider serve derived types.
 */
using System.Collections.Generic;

namespace Annotations 
    {
    internal interface IComparerProvider<in T> {
        IEqualityComparer<T> Comparer { get; }
        }
    }
