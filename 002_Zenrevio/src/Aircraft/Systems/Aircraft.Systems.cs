/*
 * Two collection views over an IDictionaryLike, one for its keys and one for its values, each
 * handing the dictionary and its matching sequence to a shared base. Key lookups go to
 * ContainsKey, while value lookups need an optional interface.
 */
namespace Aircraft_Systems
{
    internal class DictionaryKeyCollection<T0, T1> : DictionaryCollectionBase<T0, T1, T0>
    {
        internal DictionaryKeyCollection(IDictionaryLike<T0, T1> dictionary) : base(dictionary, dictionary.Keys)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Contains(T0 item)
        {
            return Dictionary.ContainsKey(item);
        }
    }

    internal class DictionaryValueCollection<T0, T1> : DictionaryCollectionBase<T0, T1, T1>
    {
        internal DictionaryValueCollection(IDictionaryLike<T0, T1> dictionary) : base(dictionary, dictionary.Values)
        {
        }

        public override bool Contains(T1 item)
        {
            // ISetContains is tried first, so it wins when the dictionary implements both
            // interfaces.
            ISetContains<T0, T1> c = Dictionary as ISetContains<T0, T1>;
            if (c != null)
            {
                return c.ContainsValue(item);
            }

            ISetContainsFallback<T0, T1> d = Dictionary as ISetContainsFallback<T0, T1>;
            if (d != null)
            {
                return d.ContainsValue(item);
            }

            // Reached only when the dictionary implements neither interface.
            throw new System.NotSupportedException();
        }
    }
}
