/*
 * Names the possible sources of an archive's data, with None first so the default value is None.
 */
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace FlightSimInterop
{
    internal enum ArchiveSource
    {
        None,
        FileSystem,
        Stream,
        ZipFile,
        WriteDelegate,
        JitStream,
        ZipOutputStream,
    }
}
