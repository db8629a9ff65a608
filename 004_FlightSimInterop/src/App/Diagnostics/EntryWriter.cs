using System.IO;
namespace App.Diagnostics {
    /// <summary>
    /// Writes the named archive entry to the given stream.
    /// </summary>
    internal delegate void EntryWriter(string entryName, Stream stream);
}
