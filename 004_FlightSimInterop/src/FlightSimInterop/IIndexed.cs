/*
 * Exposes a read-only integer Index; implementers decide its range.
 */
namespace FlightSimInterop
{
    internal interface IIndexed
    {
        int Index { get; }
    }
}
