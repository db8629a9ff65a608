/*
 * Supplies an equality comparer for T; since T is contravariant, a provider for object also serves
 * string.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace CduClient
{
    internal interface IComparerProvider2<in T>
    {
        IEqualityComparer<T> Comparer { get; }
    }
}
