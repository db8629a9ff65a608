/*
 * Views over a BidirectionalDictionary's keys and values: each passes the dictionary and its
 * matching collection to a shared base, and answers Contains by asking the dictionary.
 */
namespace Collections {
	internal class KeysView<TKey, TValue> : DictionaryViewBase<TKey, TValue, TKey> {
		internal KeysView(BidirectionalDictionary<TKey, TValue> dictionary) : base(dictionary, dictionary.Keys) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool Contains(TKey key) {
			return Dictionary.ContainsKey(key);
		}

	}
	internal class ValuesView<TKey, TValue> : DictionaryViewBase<TKey, TValue, TValue> {
		internal ValuesView(BidirectionalDictionary<TKey, TValue> dictionary) : base(dictionary, dictionary.Values) {}

		public override bool Contains(TValue value) {
			// IReverseLookup is tried first, so a dictionary implementing both interfaces answers
			// through it.
			IReverseLookup<TKey, TValue> reverseLookup = (object)Dictionary as IReverseLookup<TKey, TValue>;
			if (reverseLookup != null) {
				return reverseLookup.ContainsValue(value);
			}
			IValueLookup<TKey, TValue> valueLookup = (object)Dictionary as IValueLookup<TKey, TValue>;
			if (valueLookup != null) {
				return valueLookup.ContainsValue(value);
			}
			// If neither interface is implemented, Contains throws instead of searching the
			// values.
			throw new System.NotSupportedException();
		}
	}
}
