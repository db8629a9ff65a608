/*
 * Codes match ZIP compression method numbers: 0 stored, 8 Deflate, 12 BZip2.
 */
namespace FlightSimInterop
{
    internal enum CompressionMethod
    {
        None = 0,
        Deflate = 8,
        BZip2 = 12
    }
}
