namespace FlightSimInterop
{
    /// <summary>A dictionary that can answer whether it holds a value; ValuesView asks it first.</summary>
    internal interface IValueLookup<TKey, TValue>
    {
        bool ContainsValue(TValue value);
    }
}
