using AircraftSystems;
namespace AlteLin
{
    /// <summary>
    /// Computes the compression level to use for a file, given its local name and its name in the archive.
    /// </summary>
    internal delegate CompressionLevel ArchiveFileResolver(string localFileName, string fileNameInArchive);
}
