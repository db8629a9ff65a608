/*
 * Tells where stream data comes from or goes to, with None as 0.
 */
namespace FlightSimBridge
{
    enum StreamSource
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
