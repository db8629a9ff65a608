/*
 * Provides two read-only views over a multimap, one exposing its keys and one its values, and each
 * view answers membership through the map itself.
 */
namespace App.Serialization
{
    internal class DictionaryKeyView<T0, T1> : DictionaryViewBase<T0, T1, T0>
    {
        internal DictionaryKeyView(IReadOnlyMultiMap<T0, T1> b) : base(b, b.Keys) { }
 
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Contains(T0 b)
        {
            // Key membership is delegated directly to the map's key lookup.
            return Dictionary.ContainsKey(b);
        }
    }
 
    internal class DictionaryValueView<T0, T1>: DictionaryViewBase<T0, T1, T1>
    {
        internal DictionaryValueView(IReadOnlyMultiMap<T0, T1> b) : base(b, b.Values) { }
 
        public override bool Contains(T1 b)
        {
            // 베이스가 Dictionary 계열이면 값 검색
            if (Dictionary is IValueIndex<T0, T1> d) return d.ContainsValue(b);
            // This is checked only when the map is not an IValueIndex; a map implementing neither
            // interface throws NotSupportedException.
            if (Dictionary is IValueFinder<T0, T1> h) return h.ContainsValue(b);
            throw new global::System.NotSupportedException();
        }
    }
}
