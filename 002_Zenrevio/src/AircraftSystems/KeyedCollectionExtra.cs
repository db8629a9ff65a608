/*
 * Two views over an immutable dictionary, one of its keys and one of its values, each handing the
 * dictionary and that sequence to the shared base and answering membership by asking the
 * dictionary itself.
 */
namespace AircraftSystems
{
  internal class KeysView<TKey, TValue> : DictionaryCollectionView<TKey, TValue, TKey>
  {
    internal KeysView(IImmutableDictionary<TKey, TValue> dictionary)
        : base(dictionary, dictionary.Keys)
    {
    }

    public override bool Contains(TKey key)
    {
      return Dictionary.ContainsKey(key);
    }
  }

  internal class ValuesView<TKey, TValue> : DictionaryCollectionView<TKey, TValue, TValue>
  {
    internal ValuesView(IImmutableDictionary<TKey, TValue> dictionary)
        : base(dictionary, dictionary.Values)
    {
    }

    public override bool Contains(TValue value)
    {
      // Membership checks try a value lookup first, then a filter match; a dictionary with neither
      // interface cannot answer and throws NotSupportedException.
      var map = (object)Dictionary as IContainsValueMap<TKey, TValue>;
      if (map != null) return map.ContainsValue(value);

      var filter = (object)Dictionary as IFilter<TKey, TValue>;
      if (filter != null) return filter.Matches(value);

      throw new System.NotSupportedException();
    }
  }
}
