/*
 * Exposes a dictionary builder's keys as a view whose membership test goes to the dictionary
 * itself.
 */
using System.Runtime.CompilerServices;

namespace FlightSimInterop
{
    internal class KeysView<TKey, TValue> : DictionaryViewBase<TKey, TValue, TKey>
    {
        internal KeysView(IImmutableDictionaryBuilder<TKey, TValue> dictionary) : base(dictionary, dictionary.Keys)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Contains(TKey key)
        {
            // The dictionary's own key lookup decides membership, not the keys collection.
            return Dictionary.ContainsKey(key);
        }
    }
}
