/*
 * Packed triple of 32-bit unsigned values filling 12 contiguous bytes.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct Triplet
    {
        public uint First;
        public uint Second;
        public uint Third;
    }
}
