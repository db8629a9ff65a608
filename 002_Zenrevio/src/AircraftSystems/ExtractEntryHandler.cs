/*
 * Callback given a local file name and that entry's name inside an archive, returning a
 * CompressionStrength for the entry.
 */
namespace AircraftSystems
{
    internal delegate CompressionStrength ExtractEntryHandler(string localFileName, string fileNameInArchive);
}
