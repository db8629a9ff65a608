/*
 * Byte-packed header for native interop whose middle holds three padded blocks, each keeping one
 * number at its start inside a fixed-size region.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Xml.Serialization;

namespace FlightSimInterop
{
#pragma warning disable 649

#pragma warning disable 169
    /// <summary>
    /// Pack = 1 removes padding, so offsets are Version 0, Flags 1, Width 2, Height 4, FirstBlock
    /// 6, SecondBlock 12, ThirdBlock 76, Reserved 96, Marker 97, total 98 bytes; changing any block
    /// Size shifts every later offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct MessageHeader
    {
        // Note, must be in order

        public byte Version;
        public byte Flags;
        public ushort Width;
        public ushort Height;

        public CompactShortBlock FirstBlock;
        public LargeShortBlock SecondBlock;
        public UShortBlock ThirdBlock;
        public byte Reserved;
        public byte Marker;

        /// <summary>
        /// Size = 6 reserves six bytes though Value fills only the first two; the rest has no
        /// field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 6)]
        [UnsafeValueType]
        public struct CompactShortBlock
        {
            public short Value;
        }

        /// <summary>
        /// Same pattern: 64 bytes reserved around a two-byte value.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 64)]
        [UnsafeValueType]
        public struct LargeShortBlock
        {
            public short Value;
        }

        /// <summary>
        /// Same pattern: 20 bytes reserved around a two-byte value.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 20)]
        [UnsafeValueType]
        public struct UShortBlock
        {
            public ushort Value;
        }
    }



#pragma warning restore 169

#pragma warning restore 649

    /// <summary>
    /// The event status.
    /// </summary>
    internal enum TaskState
    {
        /// <summary>The pending.</summary>
        Pending,

        /// <summary>The succeeded.</summary>
        Succeeded,

        /// <summary>The faulted.</summary>
        Faulted,

        /// <summary>The canceled.</summary>
        Canceled
    }
}
