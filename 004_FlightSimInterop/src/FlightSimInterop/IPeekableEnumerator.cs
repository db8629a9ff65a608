/*
 * Minimal enumerator contract in which MoveNext advances and CurrentItem reads the current
 * element.
 */
namespace FlightSimInterop
{
    internal interface IPeekableEnumerator<T>
    {
        T CurrentItem { get; }

        bool MoveNext();
    }
}
