/*
 * Callback signature that receives each archive entry's name together with a stream of its
 * content.
 */
using System.IO;

namespace AircraftSystems
{
	internal delegate void ArchiveEntryHandler(string entryName, Stream stream);
}
