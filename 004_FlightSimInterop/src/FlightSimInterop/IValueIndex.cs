namespace FlightSimInterop
{
    /// <summary>A dictionary with an index of its values; ValuesView asks it when IValueLookup is absent.</summary>
    internal interface IValueIndex<TKey, TValue>
    {
        bool ContainsValue(TValue value);
    }
}
