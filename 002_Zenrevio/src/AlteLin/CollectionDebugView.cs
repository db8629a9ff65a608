/*
 * Copies every element that the source's enumerator yields into an array, so a debugger can show
 * the collection's contents as one flat list.
 */
using System.Collections.Generic;

using System.Diagnostics;

namespace AlteLin;

internal sealed class CollectionDebugView<T0>
{
    /// <summary>
    /// RootHidden makes the debugger list the array's elements directly instead of under an Items
    /// node.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
    public T0[] Items { get; }

    public CollectionDebugView(IEntrySource<T0> source)
    {
        List<T0> list = new List<T0>();
        using (IEnumerator<T0> enumerator = source._rxBJr8rpUWK22YGbWddLCSHq7bb())
        {
            while (enumerator.MoveNext())
            {
                T0 current = enumerator.Current;
                list.Add(current);
            }
        }
        Items = list.ToArray();
    }
}
