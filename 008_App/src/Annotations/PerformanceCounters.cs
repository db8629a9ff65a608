/*
 * Packed with no padding: seven 32-bit fields followed by two 64-bit ones give 7 × 4 + 2 × 8 = 44
 * bytes, with Timestamp starting at byte 28.
 */
using System;
using System.Runtime.InteropServices;

namespace Annotations 
    {
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PerformanceCounters {
        public UInt32 Flags;
        public UInt32 Length;
        public UInt32 Offset;
        public UInt32 Checksum;
        public UInt32 Version;
        public UInt32 Sequence;
        public UInt32 Status;
        public Int64 Timestamp;
        public Int64 Duration;
        }
    }
