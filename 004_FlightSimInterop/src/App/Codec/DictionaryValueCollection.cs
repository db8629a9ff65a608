/*
 * Presents a dictionary's values as a collection on the shared projection base; how membership is
 * tested depends on which lookup type the dictionary also implements.
 */
using System;
using System.Runtime.CompilerServices;

namespace App.Codec
{
    class DictionaryValueCollection<TKey, TValue> : DictionaryProjectionCollection<TKey, TValue, TValue>
    {
        internal DictionaryValueCollection(IMutableDictionary<TKey, TValue> dictionary)
            : base(dictionary, dictionary.Values)
        {
        }

        public override bool Contains(TValue item)
        {
            // ValueSetLookup is tried first, so a dictionary of both types answers through
            // ContainsValue.
            var valueSetLookup = dictionary as ValueSetLookup<TKey, TValue>;
            if (valueSetLookup != null)
                return valueSetLookup.ContainsValue(item);
            var valueIndex = dictionary as ValueIndex<TKey, TValue>;
            if (valueIndex != null)
                return valueIndex.Contains(item);
            // Any other dictionary cannot answer value membership, so the call throws.
            throw new NotSupportedException();
        }
    }
}
