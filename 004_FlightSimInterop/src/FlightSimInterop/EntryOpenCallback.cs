/*
 * Callback that, given an entry name, returns a Stream for it.
 */
using System.IO;

namespace FlightSimInterop;

internal delegate Stream EntryOpenCallback(string entryName);
