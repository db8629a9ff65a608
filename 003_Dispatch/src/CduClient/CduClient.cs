/*
 * Two views over a KeyValueStore answer membership tests: the key view asks the store for the key
 * directly, and the value view asks the store through an optional value-index or matcher
 * interface.
 */
namespace CduClient
{
    class KeysView<TKey , TValue>    :     DictionaryViewBase<TKey , TValue,TKey>
    {
        internal KeysView(KeyValueStore<TKey , TValue> store):base(store,store.Keys)
        {}




        [System.Runtime.CompilerServices.MethodImplAttribute (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public   override bool
    Contains(TKey key)
    {
    // Key membership goes to the store's own key lookup rather than scanning the keys collection
    // passed to the base.
    return     Store.ContainsKey(key);
    }}

    class ValuesView<TKey, TValue> : DictionaryViewBase<TKey, TValue, TValue>
    {
        internal ValuesView(KeyValueStore<TKey, TValue> store) : base(store, store.Values)
        {}
        public    override bool
    Contains(TValue value)
    {
        // IValueIndex is tried before IMatcher; a store implementing neither makes Contains throw
        // NotSupportedException.
        IValueIndex<TKey, TValue> valueIndex = Store as IValueIndex<TKey, TValue>;
    if(valueIndex!=null)
    {
        return valueIndex.Matches(value);
    }
    else
    {
       IMatcher<TKey, TValue> matcher = Store as IMatcher<TKey, TValue>;
        if(matcher!=null)
        {
            return matcher.Matches(value);
        }
        else
        {
            throw new System.NotSupportedException();
        }
    }
    }}
}
