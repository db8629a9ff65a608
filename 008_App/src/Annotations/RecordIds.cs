/*
 * Three packed uints, 12 bytes in total with no padding.
 */
using System.Runtime.InteropServices;

namespace Annotations
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct RecordIds
    {
        public uint FirstId;
        public uint SecondId;
        public uint ThirdId;
    }
}
