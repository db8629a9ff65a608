/*
 * Key and value views over one key-value source, each handing its collection to the shared
 * DictionaryView base and answering membership through the source; value checks need a reverse
 * lookup.
 */
using System;
using Buffers;

namespace Buffers
{
    internal class KeysView<T0, T1> : DictionaryView<T0, T1, T0>
    {
        internal KeysView(IKeyValueSource<T0, T1> b) : base(b, b.Keys)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Contains(T0 b)
        {
            // Key membership goes straight to the source's own key test.
            return Inner.ContainsKey(b);
        }
    }

    internal class ValuesView<T0, T1> : DictionaryView<T0, T1, T1>
    {
        internal ValuesView(IKeyValueSource<T0, T1> b) : base(b, b.Values)
        {
        }

        public override bool Contains(T1 b)
        {
            BidirectionalDictionary<T0, T1> c = Inner as BidirectionalDictionary<T0, T1>;
            if (c != null)
            {
                return c.ContainsValue(b);
            }
            // Other sources must offer reverse lookup; with neither, value membership throws
            // NotSupportedException.
            IReverseLookup<T0, T1> d = Inner as IReverseLookup<T0, T1>;
            if (d != null)
            {
                return d.ContainsValue(b);
            }
            throw new NotSupportedException();
        }
    }
}
