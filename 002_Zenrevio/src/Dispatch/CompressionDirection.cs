/*
 * Chooses whether a stream is compressed (0) or decompressed (1).
 */
namespace Dispatch
{
    internal enum CompressionDirection
    {
        Compress = 0,
        Decompress = 1
    }
}
