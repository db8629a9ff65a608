using System.Collections;
using System.Collections.Generic;

namespace FlightSimInterop
{
    /// <summary>
    /// Read-only view of a dictionary's keys or values: it enumerates the sequence it is given, and
    /// each subclass answers Contains through the dictionary itself.
    /// </summary>
    internal abstract class DictionaryViewBase<TKey, TValue, T> : IReadOnlyCollection<T>
    {
        private readonly IEnumerable<T> items;

        protected DictionaryViewBase(IImmutableDictionaryBuilder<TKey, TValue> dictionary, IEnumerable<T> items)
        {
            Dictionary = dictionary;
            this.items = items;
        }

        protected IImmutableDictionaryBuilder<TKey, TValue> Dictionary { get; }

        public int Count => Dictionary.Count;

        public abstract bool Contains(T item);

        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
