/*
 * Storage targets from None (0) through ZipOutputStream (6), in declaration order.
 */
namespace AircraftSystems
{
    internal enum StorageKind
    {
        None,
        FileSystem,
        Stream,
        ZipFile,
        WriteDelegate,
        JitStream,
        ZipOutputStream
    }
}
