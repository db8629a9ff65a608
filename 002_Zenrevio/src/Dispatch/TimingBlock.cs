/*
 * Packed 12-byte record of three unsigned 32-bit parts.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TimingBlock
    {
        public uint Part0;
        public uint Part1;
        public uint Part2;
    }
}
