namespace AsyncStateMachines
{
    /// <summary>
    /// Contravariant in T, so a provider for object also serves string.
    /// </summary>
    internal interface IEqualityComparerProvider<in T>
    {
        global::System.Collections.Generic.IEqualityComparer<T> Comparer { get; }
    }
}
