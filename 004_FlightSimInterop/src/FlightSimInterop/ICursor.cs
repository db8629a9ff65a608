/*
 * Cursor contract that pairs a Current property with a boolean MoveNext step.
 */
namespace FlightSimInterop
{
    internal interface ICursor<T>
    {
        T Current { get; }

        bool MoveNext();
    }
}
