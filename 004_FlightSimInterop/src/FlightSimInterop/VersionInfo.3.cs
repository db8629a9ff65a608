/*
 * Packed version number of three 16-bit parts and a one-byte revision, seven bytes in all.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct VersionInfo
    {
        public ushort Major;
        public ushort Minor;
        public ushort Build;
        public byte Revision;
    }
}
