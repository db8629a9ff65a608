/*
 * Holds a single compile-time default buffer size of 128.
 */
namespace FlightSimInterop
{
    internal static class ProtocolConstants2
    {
        internal const int DefaultBufferSize = 128;
    }
}
