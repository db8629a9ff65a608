/*
 * Declares value types laid out for marshaling between managed and unmanaged memory. Strings and
 * arrays have fixed sizes, and two of the structs use one-byte packing, so no padding sits between
 * fields.
 */
using System.Runtime.InteropServices;

namespace App.Codec
{
    /// <summary>
    /// Twenty-one ints take 84 bytes, and the two strings add 14 more. Under the default ANSI
    /// charset, two padding bytes come before Port, which lands at offset 100, for a total size of
    /// 108.
    /// </summary>
    internal struct TelemetryRecord
    {
        public int Year;
        public int Month;
        public int Day;
        public int Hour;
        public int Minute;
        public int Second;
        public int Millisecond;
        public int DayOfWeek;
        public int DayOfYear;
        public int Offset;
        public int Duration;
        public int Count;
        public int Flags;
        public int Mode;
        public int Status;
        public int Code;
        public int Kind;
        public int Channel;
        public int Sequence;
        public int Retries;
        public int Timeout;
        /// <summary>
        /// ByValTStr's SizeConst includes the terminating null, so at most 4 characters marshal
        /// here and 8 in TailNumber. Longer strings are truncated.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
        public string AirportCode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string TailNumber;
        public int Port;
        public int Mask;
    }

    /// <summary>
    /// Pack = 1 removes all padding, so the three ints after the twenty flag bytes sit at unaligned
    /// offsets and the size is just the sum of the field sizes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SessionInfo
    {
        public RecordInfo Position;
        public RecordInfo Velocity;
        public RecordInfo Acceleration;
        public RecordInfo AngularVelocity;
        public RecordInfo Gravity;
        public ColorBytes Orientation;
        public byte IsArmed;
        public byte IsLocked;
        public byte IsActive;
        public byte IsEngaged;
        public byte IsFaulted;
        public byte IsReady;
        public byte IsOverridden;
        public byte IsVisible;
        public byte IsEnabled;
        public byte IsSynced;
        public byte IsPaused;
        public byte IsAuto;
        public byte IsManual;
        public byte IsBraking;
        public byte IsDocked;
        public byte IsTest;
        public byte IsSimulated;
        public byte IsRecording;
        public byte IsAlerting;
        public byte IsCalibrated;
        public int TimestampMs;
        public int FrameCount;
        public int Sequence;
        public byte Checksum;
        public byte Parity;
        public byte Terminator;
    }

    /// <summary>
    /// With default packing, Payload and Header fill bytes 0 to 253, Length sits at 254, Checksum
    /// at 256 and Type at 258. One padding byte puts Crc at 260, for a total of 262.
    /// </summary>
    internal struct PayloadBlock
    {
        /// <summary>
        /// Marshals as an inline block of exactly 250 bytes, not as a pointer to an array.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 250)]
        public byte[] Payload;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Header;
        public ushort Length;
        public ushort Checksum;
        public byte Type;
        public ushort Crc;
    }

    /// <summary>
    /// Packed to 26 bytes (16 + 6 + 4). Default packing would round the size up to 28.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PackedEntry
    {
        public uint SerialNumber;
        public uint Timestamp;
        public uint ReferenceId;
        public uint Capacity;
        public ushort Width;
        public ushort Height;
        public ushort Stride;
        public byte Red;
        public byte Green;
        public byte Blue;
        public byte Alpha;
    }
}
