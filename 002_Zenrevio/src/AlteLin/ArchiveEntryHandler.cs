/*
 * Callback type that takes an archive entry's name together with a stream.
 */
using System.IO;

namespace AlteLin
{
    internal delegate void ArchiveEntryHandler(string entryName, Stream stream);
}
