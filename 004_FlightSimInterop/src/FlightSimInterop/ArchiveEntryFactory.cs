namespace FlightSimInterop
{
    internal delegate ArchiveEntry ArchiveEntryFactory(string localFileName, string fileNameInArchive);
}
