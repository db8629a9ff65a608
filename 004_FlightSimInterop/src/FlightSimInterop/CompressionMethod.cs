/*
 * Method codes 0, 8 and 12 match the ZIP format's identifiers for stored, Deflate and BZip2 data.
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
