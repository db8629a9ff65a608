/*
 * Declares a generic cursor with a bool-returning MoveNext and a read-only Current of type T.
 */
namespace FlightSimInterop
{
    internal interface ICursor<T>
    {
        bool MoveNext();

        T Current { get; }
    }
}
