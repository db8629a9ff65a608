/*
 * Delegate that returns a Stream for the entry with the given name.
 */
using System.IO;

namespace FlightSimBridge;

internal delegate Stream EntryStreamProvider(string entryName);
