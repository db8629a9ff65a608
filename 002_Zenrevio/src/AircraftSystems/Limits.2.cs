/*
 * Holds one compile-time constant, BufferSize, equal to 128.
 */
namespace AircraftSystems
{
    internal static class Limits
    {
        internal const int BufferSize = 128;
    }
}
