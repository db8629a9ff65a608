/*
 * Contract for items exposing an integer key, a comparer-based hash and display text.
 */
using System.Collections;
using System.Collections.Generic;

namespace Aircraft_Systems
{
    internal interface IKeyedItem
    {
        int GetHashCode(IEqualityComparer comparer);
        int Key { get; }
        string ToDisplayString();
    }
}
