/*
 * Key and value views over an immutable map: key membership uses the map's key lookup, while value
 * membership needs a map that supports a value lookup or a filter match.
 */
using System;

namespace App.Diagnostics
{
    internal class KeyCollectionView<T0, T1> :
        DictionaryViewBase<T0, T1, T0>
    {
        internal KeyCollectionView(IImmutableMap<T0, T1> b)
            : base(b, b.Keys)
        { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Contains(T0 b)
        {
            return Map.ContainsKey(b);
        }
    }

    internal class ValueCollectionView<T0, T1> :
        DictionaryViewBase<T0, T1, T1>
    {
        internal ValueCollectionView(IImmutableMap<T0, T1> b) :
            base(b, b.Values)
        { }

        public override bool Contains(T1 b)
        {
            // Value lookup is tried first, so it wins when the map supports both.
            ValueIndex<T0, T1> c = Map as
                ValueIndex<T0, T1>;
            if (c != null)
                return c.ContainsValue(b);

            IFilter<T0, T1> d = Map as
                IFilter<T0, T1>;
            if (d != null)
                return d.Matches(b);

            // Maps offering neither throw rather than report false.
            throw new NotSupportedException();
        }
    }
}
