/*
 * Presents a dictionary's keys as a collection on the shared projection base, built over the
 * dictionary and its Keys.
 */
using System.Runtime.CompilerServices;

namespace App.Codec
{
    class DictionaryKeyCollection<TKey, TValue> : DictionaryProjectionCollection<TKey, TValue, TKey>
    {
        internal DictionaryKeyCollection(IMutableDictionary<TKey, TValue> dictionary)
            : base(dictionary, dictionary.Keys)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Contains (TKey item)
        {
			// Membership uses the dictionary's own key lookup rather than scanning the keys.
			return dictionary.ContainsKey(item);
		}
    }
}
