/*
 * Callback that takes a local file name and its name inside an archive and returns an
 * ArchiveEntry.
 */
namespace FlightSimInterop
{
    internal delegate ArchiveEntry ArchiveEntryHandler(
        string localFileName,
        string fileNameInArchive);
}
