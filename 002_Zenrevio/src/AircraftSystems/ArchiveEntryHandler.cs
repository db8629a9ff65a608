/*
 * Callback signature that takes an archive entry name and its stream.
 */
namespace AircraftSystems {
    internal delegate void ArchiveEntryHandler(string entryName, System.IO.Stream stream);
}
