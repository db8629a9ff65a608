/*
 * Callback signature that receives an entry name and a Stream and returns nothing.
 */
using System.IO;

namespace FlightSimInterop
{
    internal delegate void EntryWriter(string entryName, Stream stream);
}
