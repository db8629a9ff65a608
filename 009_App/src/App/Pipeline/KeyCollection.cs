/*
 * Presents the keys of a LookupTable as a collection view, handing the table and its Keys to the
 * shared base and answering membership with a key lookup.
 */
using System.Runtime.CompilerServices;

namespace App.Pipeline
{
    internal class KeyCollection<TKey, TValue> : CollectionViewBase<TKey, TValue, TKey>
    {
        internal KeyCollection(LookupTable<TKey, TValue> table) : base(table, table.Keys)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Contains(TKey key)
        {
            return Table.ContainsKey(key);
        }
    }
}
