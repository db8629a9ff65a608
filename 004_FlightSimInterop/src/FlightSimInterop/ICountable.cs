/*
 * Read-only contract that exposes a single integer Count property.
 */
namespace FlightSimInterop
{
    internal interface ICountable
    {
        int Count { get; }
    }
}
