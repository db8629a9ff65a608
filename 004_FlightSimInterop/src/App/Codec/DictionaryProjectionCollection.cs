using System.Collections;
using System.Collections.Generic;

namespace App.Codec
{
    /// <summary>
    /// Read-only projection of a dictionary's keys or values: it enumerates the sequence it is
    /// given, and each subclass answers Contains through the dictionary itself.
    /// </summary>
    internal abstract class DictionaryProjectionCollection<TKey, TValue, T> : IReadOnlyCollection<T>
    {
        protected readonly IMutableDictionary<TKey, TValue> dictionary;

        private readonly IEnumerable<T> items;

        protected DictionaryProjectionCollection(IMutableDictionary<TKey, TValue> dictionary, IEnumerable<T> items)
        {
            this.dictionary = dictionary;
            this.items = items;
        }

        public int Count => dictionary.Count;

        public abstract bool Contains(T item);

        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
