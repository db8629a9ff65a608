/*
 * Presents a dictionary's keys as a collection view whose membership test is a direct key lookup
 * on the source.
 */
using System.Runtime.CompilerServices;

namespace FlightSimInterop
{
    internal class LookupKeys<T0, T1> : CollectionView<T0, T1, T0>
    {
        internal LookupKeys(IImmutableDictionary<T0, T1> b)
      : base(b, b.Keys)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Contains(T0 b) => Source.ContainsKey(b);
    }
}
