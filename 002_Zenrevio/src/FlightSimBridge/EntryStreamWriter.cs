/*
 * Delegate that receives an entry name together with a Stream for it.
 */
using System.IO;

namespace FlightSimBridge;

internal delegate void EntryStreamWriter(string entryName, Stream stream);
