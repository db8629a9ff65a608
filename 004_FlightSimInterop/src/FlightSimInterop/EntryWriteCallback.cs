/*
 * Callback taking an entry name and a Stream, returning nothing.
 */
using System.IO;

namespace FlightSimInterop;

internal delegate void EntryWriteCallback(string entryName, Stream stream);
