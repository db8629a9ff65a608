/*
 * Supplies a comparer; contravariant T lets base-type providers serve derived types.
 */
namespace FlightSimInterop
{
    internal interface IComparerProvider<in T>
    {
        System.Collections.Generic.IComparer<T> Comparer { get; }

    }
}
