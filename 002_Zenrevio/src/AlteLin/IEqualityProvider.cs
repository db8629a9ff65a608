/*
 * Exposes an equality comparer; contravariant T lets a provider for a base type serve derived
 * types.
 */
using System.Collections.Generic;

namespace AlteLin
{
    interface IEqualityProvider<in T>
    {
        IEqualityComparer<T> Comparer { get; }
    }
}
