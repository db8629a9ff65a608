/*
 * Compression method codes 0 (none), 8 (Deflate) and 12 (BZip2), matching ZIP method numbers.
 */
namespace AircraftSystems
{
    internal enum CompressionMethod
    {
        None = 0x0,
        Deflate = 0x8,
        BZip2 = 0xC
    }
}
