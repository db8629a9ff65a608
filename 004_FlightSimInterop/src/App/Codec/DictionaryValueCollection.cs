using System;
using System.Runtime.CompilerServices;

namespace App.Codec
{
    class DictionaryValueCollection<TKey, TValue> : DictionaryProjectionCollection<TKey, TValue, TValue>
    {
        internal DictionaryValueCollection(IMutableDictionary<TKey, TValue> b)
            : base(b, b.Values)
        {
        }

        public override bool Contains(TValue b)
        {
            // Value membership works only when the dictionary offers a value lookup;
            // ValueSetLookup is tried before ValueIndex.
            var valueSetLookup = dictionary as ValueSetLookup<TKey, TValue>;
            if (valueSetLookup != null)
                return valueSetLookup.ContainsValue(b);
            var valueIndex = dictionary as ValueIndex<TKey, TValue>;
            if (valueIndex != null)
                return valueIndex.Contains(b);
            // Any other dictionary has no value lookup, so membership is refused.
            throw new NotSupportedException();
        }
    }
}
