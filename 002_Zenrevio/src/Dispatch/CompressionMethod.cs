/*
 * Compression methods whose codes follow the ZIP format: 0 stored, 8 Deflate, 12 BZip2.
 */
namespace Dispatch
{
    internal enum CompressionMethod
    {
        None = 0x0000,

        Deflate = 0x0008,

        BZip2 = 0x000c
    }
}
