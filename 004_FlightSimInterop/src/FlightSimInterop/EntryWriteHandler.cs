using System.IO;

namespace FlightSimInterop
{
    /// <summary>
    /// Declares a callback that gets an entry name and a Stream to write it to.
    /// </summary>
    internal delegate void EntryWriteHandler(string entryName, Stream stream);
}
