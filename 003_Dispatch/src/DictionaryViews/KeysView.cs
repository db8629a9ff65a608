/*
 * Exposes a dictionary's keys as a view whose membership checks go straight to the source
 * dictionary's key lookup.
 */
using System.Runtime.CompilerServices;

namespace DictionaryViews
{
    internal class KeysView<T0, T1> : DictionaryViewBase<T0, T1, T0>
    {
        internal KeysView(IKeyedDictionary<T0, T1> b) : base(b, b.Keys)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Contains(T0 b)
        {
            return this.Source.ContainsKey(b);
        }
    }
}
