using System.IO;

namespace AircraftSystems
{
    /// <param name="entryName">The name of the entry.</param>
    /// <param name="stream">The entry data.</param>
    internal delegate void EntryStreamHandler(string entryName, Stream stream);
}
