/*
 * Holds one static FSUIPC byte Offset, null until something assigns it.
 */
using FSUIPC;

namespace ZenreVio
{
    internal sealed class DeviceDictionary
    {
        internal static Offset<byte> parentVersion;
    }
}
