/*
 * 8-byte record: a RecordHeader at offset 0, and a 16-bit ID in bytes 6 and 7, which ends exactly
 * at Size 8.
 */
using System;
using System.Runtime.InteropServices;

namespace FlightDataBridge {
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    public struct TaggedHeader {
        [FieldOffset(0)] public RecordHeader head;

        [FieldOffset(6)] public short ID;
    }
}
