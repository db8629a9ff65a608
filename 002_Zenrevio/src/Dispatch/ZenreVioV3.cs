/*
 * Two views over an IDictionarySource: one over its keys and one over its values, each passing the
 * matching sequence to DictionaryViewBase. Key membership asks the dictionary directly, while
 * value membership tries two value-lookup dictionary types in turn.
 */
namespace Dispatch
{
    internal class DictionaryKeyCollection<TKey, TValue> : DictionaryViewBase<TKey, TValue, TKey>
    {
        internal DictionaryKeyCollection(IDictionarySource<TKey, TValue> dictionary)
            : base(dictionary, dictionary.Keys)
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Contains(TKey key)
        {
            return _dictionary.ContainsKey(key);
        }
    }

    internal class DictionaryValueCollection<TKey, TValue> : DictionaryViewBase<TKey, TValue, TValue>
    {
        internal DictionaryValueCollection(IDictionarySource<TKey, TValue> dictionary)
            : base(dictionary, dictionary.Values)
        {
        }

        public override bool Contains(TValue value)
        {
            // The concrete ValueLookupDictionary is tried before the ILookupDictionary interface.
            // Casting through object first lets these generic conversions compile.
            ValueLookupDictionary<TKey, TValue> valueLookup = (object)_dictionary as ValueLookupDictionary<TKey, TValue>;
            if (valueLookup != null)
            {
                return valueLookup.ContainsValue(value);
            }
            ILookupDictionary<TKey, TValue> lookup = (object)_dictionary as ILookupDictionary<TKey, TValue>;
            if (lookup != null)
            {
                return lookup.ContainsValue(value);
            }
            // This is reached when the source is neither type, so no value search is attempted.
            throw new System.NotSupportedException();
        }
    }
}
