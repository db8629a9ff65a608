/*
 * Presents the values of a LookupTable as a collection view, handing the table and its Values to
 * the shared base and answering membership through a value search.
 */
using System;

namespace App.Pipeline
{
    internal class ValueCollection<TKey, TValue> : CollectionViewBase<TKey, TValue, TValue>
    {
        internal ValueCollection(LookupTable<TKey, TValue> table) : base(table, table.Values)
        {
        }

        /// <summary>
        /// Tries the IValueIndex interface first, then the ValueIndex type, returning the first
        /// match's answer.
        /// </summary>
        public override bool Contains(TValue value)
        {
            IValueIndex<TKey, TValue> valueIndex = Table as IValueIndex<TKey, TValue>;
            if (valueIndex != null)
            {
                return valueIndex.ContainsValue(value);
            }
            ValueIndex<TKey, TValue> index = Table as ValueIndex<TKey, TValue>;
            if (index != null)
            {
                return index.ContainsValue(value);
            }
            // A table that offers neither kind of value search cannot answer membership, so
            // Contains throws.
            throw new NotSupportedException();
        }
    }
}
