/*
 * Delegate that builds an ArchiveEntry from a local file name and that file's name inside the
 * archive.
 */
namespace FlightSimInterop
{
    internal delegate ArchiveEntry ArchiveEntryFactory(string localFileName, string fileNameInArchive);
}
