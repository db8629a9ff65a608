/*
 * Exposes a dictionary builder's values as a view whose membership test uses whichever
 * value-search interface the dictionary implements.
 */
namespace FlightSimInterop
{
    internal class ValuesView<TKey, TValue> : DictionaryViewBase<TKey, TValue, TValue>
    {
        internal ValuesView(IImmutableDictionaryBuilder<TKey, TValue> dictionary) : base(dictionary, dictionary.Values)
        {
        }

        public override bool Contains(TValue value)
        {
            // IValueLookup is tried first, so a dictionary implementing both interfaces answers
            // through it.
            IValueLookup<TKey, TValue> lookup = Dictionary as IValueLookup<TKey, TValue>;
            if (lookup != null)
            {
                return lookup.ContainsValue(value);
            }
            IValueIndex<TKey, TValue> index = Dictionary as IValueIndex<TKey, TValue>;
            if (index != null)
            {
                return index.ContainsValue(value);
            }
            // Dictionaries offering neither interface cannot test values, so Contains throws.
            throw new System.NotSupportedException();
        }
    }
}
