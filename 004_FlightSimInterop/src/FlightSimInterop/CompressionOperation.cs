/*
 * Chooses compressing or decompressing; Compress is zero, so it is the default value.
 */
namespace FlightSimInterop
{
    internal enum CompressionOperation
    {
        Compress,
        Decompress
    }
}
