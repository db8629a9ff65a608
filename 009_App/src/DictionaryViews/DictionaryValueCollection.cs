/*
 * Exposes a read-only map's values as a collection on the same base as the key view, answering
 * membership only for maps that can search their values.
 */
using System;
namespace DictionaryViews
{
    internal class DictionaryValueCollection<TKey, TValue> : DictionaryCollectionBase<TKey, TValue, TValue>
    {
        internal DictionaryValueCollection(IReadOnlyMap<TKey, TValue> map)
            : base(map, map.Values)
        {
        }
        public override bool Contains(TValue value)
        {
            // The interface is checked before the lookup table type, so a map that is both uses
            // the interface.
            IValueContainer<TKey, TValue> container = this.Map as IValueContainer<TKey, TValue>;
            if (container != null)
            {
                return container.ContainsValue(value);
            }
            ValueLookupTable<TKey, TValue> lookupTable = this.Map as ValueLookupTable<TKey, TValue>;
            if (lookupTable != null)
            {
                return lookupTable.ContainsValue(value);
            }
            // Any other kind of map gives no way to search values here, so the membership test
            // throws.
            throw new System.NotSupportedException();
        }
    }
}
