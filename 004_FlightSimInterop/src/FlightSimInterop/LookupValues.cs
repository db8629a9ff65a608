/*
 * Presents a dictionary's values as a collection view, handing membership tests to the source's
 * own value matching.
 */
using System;

namespace FlightSimInterop
{
  internal class LookupValues<T0, T1> : CollectionView<T0, T1, T1>
  {
    internal LookupValues(IImmutableDictionary<T0, T1> b)
      : base(b, b.Values)
    {
    }

    public override bool Contains(T1 b)
    {
      // The value-search interface is checked before the matcher; sources with neither one throw.
      if (Source is IValueSearch<T0, T1> valueSearch)
        return valueSearch.Matches(b);
      if (Source is IMatcher<T0, T1> matcher)
        return matcher.Matches(b);
      throw new NotSupportedException();
    }
  }
}
