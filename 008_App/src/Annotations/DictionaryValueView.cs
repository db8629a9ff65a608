namespace Annotations
{
    /// <summary>
    /// Represents the set of values in a dictionary.
    /// </summary>
    /// <typeparam name="TKey">The type of the keys in the dictionary.</typeparam>
    /// <typeparam name="TValue">The type of the values in the dictionary.</typeparam>
    internal class DictionaryValueView<TKey, TValue> : DictionaryViewBase<TKey, TValue, TValue>
    {
        #region Constructors

        /// <summary>
        /// Creates a value collection instance associated with the given dictionary.
        /// </summary>
        /// <param name="dictionary">The associated dictionary.</param>
        internal DictionaryValueView(IImmutableDictionary<TKey, TValue> dictionary)
            : base(dictionary, dictionary.Values) { }

        #endregion

        #region Methods

        /// <summary>
        /// Values are not indexed, so membership depends on the dictionary supplying its own value
        /// matching.
        /// </summary>
        public override bool Contains(TValue item)
        {
            // A ValueLookupDictionary is checked first, so its Matches wins even when the
            // dictionary also implements IMatcher.
            var dd = Dictionary as ValueLookupDictionary<TKey, TValue>;
            if (dd != null)
            {
                return dd.Matches(item);
            }

            var de = Dictionary as IMatcher<TKey, TValue>;
            if (de != null)
            {
                return de.Matches(item);
            }

            // With no value-matching support there is no lookup to use, so the call refuses rather
            // than answering false.
            throw new System.NotSupportedException();
        }

        #endregion
    }
}
