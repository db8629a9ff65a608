/*
 * Exposes an IMapStore's keys or values as collection views. Each view passes the store and its
 * Keys or Values sequence to a shared base, and answers Contains by asking the store.
 */
namespace App.Sequences
{

    internal class KeyCollectionView<T0, T1> : DictionaryCollectionBase<T0, T1, T0>
    {
        internal KeyCollectionView(IMapStore<T0, T1> b)

        : base(b, b.Keys) { }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Contains(T0 b)
        {
            return Source.ContainsKey(b);
        }
    }


    internal class ValueCollectionView<T0, T1> : DictionaryCollectionBase<T0, T1, T1>
    {
        internal ValueCollectionView(IMapStore<T0, T1> b)

        : base(b, b.Values) { }


        public override bool Contains(T1 b)
        {
            // IValueIndex is tried first, so a store that implements both interfaces answers
            // through it.
            IValueIndex<T0, T1> c = Source as IValueIndex<T0, T1>;

            if (c != null)
            {
                return c.ContainsValue(b);
            }

            IValueLookup<T0, T1> r = Source as IValueLookup<T0, T1>;

            if (r != null)
            {
                return r.ContainsValue(b);
            }

            // A store implementing neither interface cannot test values, so Contains throws
            // instead of returning false.
            throw new System.NotSupportedException();
        }
    }
}
