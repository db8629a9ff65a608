using System.Runtime.CompilerServices;

namespace Annotations
{
    /// <summary>
    /// Represents the set of keys in a dictionary.
    /// </summary>
    /// <typeparam name="TKey">The type of the keys in the dictionary.</typeparam>
    /// <typeparam name="TValue">The type of the values in the dictionary.</typeparam>
    internal class DictionaryKeyView<TKey, TValue> : DictionaryViewBase<TKey, TValue, TKey>
    {
        #region Constructors

        /// <summary>
        /// Creates a key collection instance associated with the given dictionary.
        /// </summary>
        /// <param name="dictionary">The associated dictionary.</param>
        internal DictionaryKeyView(IImmutableDictionary<TKey, TValue> dictionary)
            : base(dictionary, dictionary.Keys) { }

        #endregion

        #region Methods

        /// <summary>
        /// Kept out of inlining, so this override always runs as a separate call rather than being
        /// folded into its caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Contains(TKey item)
        {
            // Membership goes through the dictionary's key lookup instead of scanning the key
            // sequence passed to the base class.
            return Dictionary.ContainsKey(item);
        }

        #endregion
    }
}
