/*
 * Exposes an IComparer, contravariant in T0 so it accepts more derived element types.
 */
using System.Collections.Generic;

namespace Annotations
{
    internal interface IComparerSource<in T0>
    {
        IComparer<T0> Comparer { get; }
    }
}
