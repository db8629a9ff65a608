/*
 * Names compression methods by numeric codes that skip values, so only 0, 8 and 12 map to named
 * members.
 */
namespace FlightSimInterop
{
    internal enum CompressionMethod
    {
        None = 0,
        Deflate = 8,
        BZip2 = 12,
    }
}
