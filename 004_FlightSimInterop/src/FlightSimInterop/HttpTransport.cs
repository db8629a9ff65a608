/*
 * Declares compression method codes and a delegate that returns a Stream for a given entry name.
 */
using System.IO;

namespace FlightSimInterop
{
    internal enum CompressionMethod2 : int
    {
        ZLIB = 1950,
        DEFLATE = 1951,
        GZIP = 1952,
    }

    internal delegate Stream EntryStreamFactory(string entryName);
}
