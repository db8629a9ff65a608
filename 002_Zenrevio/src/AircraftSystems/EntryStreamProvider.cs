/*
 * A callback that returns a stream for the entry with the given name.
 */
using System.IO;

namespace AircraftSystems
{
	internal delegate Stream EntryStreamProvider(string entryName);
}
