/*
 * Holds a shared default buffer size of 128 as a const, which is inlined wherever it is used.
 */
namespace AircraftSystems
{
    internal static class BufferSizes
    {
        // ================ Fields ================ //

        internal const int DefaultBufferSize = 128;

        // ================ Fields ================ //
    }
}
