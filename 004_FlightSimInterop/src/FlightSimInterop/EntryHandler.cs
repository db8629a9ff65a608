/*
 * Callback given an entry name and a stream.
 */
namespace FlightSimInterop
{
    using System.IO;

    internal delegate void EntryHandler(string entryName, Stream stream);
}
