/*
 * Holds seven 32-bit counters and two 64-bit timestamps packed without padding, so the struct
 * marshals to 44 bytes (7×4 + 2×8) in declaration order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Aircraft_Systems
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct CounterBlock
    {
        public uint Counter1;
        public uint Counter2;
        public uint Counter3;
        public uint Counter4;
        public uint Counter5;
        public uint Counter6;
        public uint Counter7;
        public long Timestamp1;
        public long Timestamp2;
    }
}
