/*
 * Overlays integer, float, double and five payload struct fields at offset 0, so one block of
 * memory can be read as any of them.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
    [StructLayout(LayoutKind.Explicit, Pack = 8)]
    internal struct ValueUnion
    {
        /// <summary>
        /// Writing one field and reading another reinterprets the same bytes. The struct is at
        /// least as large as its largest member.
        /// </summary>
        [FieldOffset(0)]
        public uint UIntValue;
        [FieldOffset(0)]
        public int IntValue;
        [FieldOffset(0)]
        public int IntValueAlt;
        [FieldOffset(0)]
        public float FloatValue;
        [FieldOffset(0)]
        public double DoubleValue;
        [FieldOffset(0)]
        public DataBlock PayloadA;
        [FieldOffset(0)]
        public FullState PayloadB;
        [FieldOffset(0)]
        public NumberedPayload PayloadC;
        [FieldOffset(0)]
        public TimingBlock PayloadD;
        [FieldOffset(0)]
        public ExtendedHeader PayloadE;
    }
}
