/*
 * Exposes a read-only map's keys as a collection: the base gets the map and its key sequence, and
 * membership tests go to the map's key lookup.
 */
using System.Runtime.CompilerServices;
namespace DictionaryViews
{
    internal class DictionaryKeyCollection<TKey, TValue> : DictionaryCollectionBase<TKey, TValue, TKey>
    {
        internal DictionaryKeyCollection(IReadOnlyMap<TKey, TValue> map)
            : base(map, map.Keys)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Contains(TKey key)
        {
            return Map.ContainsKey(key);
        }
    }
}
