/*
 * Declares a type that supplies an IEqualityComparer for T and is contravariant in T.
 */
using System.Collections;
using System.Collections.Generic;

namespace DictionaryViews
{
    internal interface IEqualityProvider<in T>
    {
        IEqualityComparer<T> Comparer { get; }
    }
}
