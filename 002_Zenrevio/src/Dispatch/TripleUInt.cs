/*
 * Three unsigned 32-bit parts packed into 12 contiguous bytes.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TripleUInt
    {
        public uint Part0;
        public uint Part1;
        public uint Part2;
    }
}
