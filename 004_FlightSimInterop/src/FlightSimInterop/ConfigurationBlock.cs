/*
 * Lays out 55 packed 26-byte PortConfig entries inline, then one checksum byte, 1431 bytes in all.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ConfigurationBlock
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 55)]
        public PortConfig[] Ports;
        public byte Checksum;
    }
}
