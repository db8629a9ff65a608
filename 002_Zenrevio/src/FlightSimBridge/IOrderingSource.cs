namespace FlightSimBridge
{
    /// <summary>
    /// Exposes a comparer; contravariant T lets a base-type source serve derived types.
    /// </summary>
    internal interface IOrderingSource<in T>
    {
        System.Collections.Generic.IComparer<T> Comparer { get; }
    }
}
