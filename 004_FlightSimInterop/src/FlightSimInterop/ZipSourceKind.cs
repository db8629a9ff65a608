/*
 * Seven zip source kinds numbered 0 to 6; None is zero and so the default value.
 */
namespace FlightSimInterop
{
    internal enum ZipSourceKind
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
