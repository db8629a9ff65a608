/*
 * Chooses between compressing and decompressing; Compress is zero and so is the default value.
 */
namespace FlightSimInterop
{
    internal enum CompressionDirection
    {
        Compress,
        Decompress
    }
}
