/*
 * Declares fixed-layout structs whose fields are copied to and from unmanaged memory: blocks of
 * simulation variables tagged with a SimVar name and unit, device, version, route, frame and
 * statistics records, and a handle holder. Most use sequential layout with Pack = 1, so fields sit
 * back to back with no padding and declaration order is byte order. The structs without an
 * explicit attribute get C#'s default sequential layout with natural alignment. Arrays and strings
 * carry a MarshalAs SizeConst, so each struct has one constant marshaled size.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace FlightSimInterop
{
    internal struct HidReport
    {
        public byte ReportId;
        /// <summary>
        /// Marshaled inline as exactly 8 bytes after ReportId, 9 bytes in all; a Payload array
        /// whose length differs from SizeConst makes marshaling throw.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Payload;
    }

    /// <summary>
    /// With no StructLayout attribute, natural alignment applies: 4 + 4 + 24 + 6 = 38 bytes,
    /// rounded up to 40 for the 4-byte int alignment.
    /// </summary>
    internal struct SectorHeader
    {
        public int Sequence;
        public int Revision;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public int[] Values;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] Markers;
    }

    /// <summary>
    /// Three doubles with Pack = 1 take 24 bytes. MeasureUnit below has the identical layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ObjectKind
    {
        public double X;
        public double Y;
        public double Z;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct MeasureUnit
    {
        public double X;
        public double Y;
        public double Z;
    }

    /// <summary>
    /// Each field pairs a SimVar name with a unit string. With Pack = 1 the six doubles fill 48
    /// bytes in declaration order, so reordering fields changes the offset each value is read from.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PlaneState
    {
        [SimVar("Plane Latitude", "degrees")]
        public double Latitude;
        [SimVar("Plane Longitude", "degrees")]
        public double Longitude;
        [SimVar("Plane Altitude", "feet")]
        public double Altitude;
        [SimVar("Vertical Speed", "feet per minute")]
        public double VerticalSpeed;
        [SimVar("Plane heading Degrees true", "degrees")]
        public double Heading;
        [SimVar("Ground velocity", "knots")]
        public double GroundVelocity;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct FreezeState
    {
        /// <summary>
        /// The Bool variable is held in a 4-byte int rather than a bool, so its marshaled size is
        /// fixed at 4 bytes.
        /// </summary>
        [SimVar("IS LATITUDE LONGITUDE FREEZE ON", "Bool")]
        public int IsFrozen;
    }

    /// <summary>
    /// Default alignment adds padding. The four bytes occupy 0–3, Offset is at 4 and Priority at 8.
    /// Length moves to 12 after 3 pad bytes, Value sits at 16, and the seven trailing bytes fill
    /// 20–26, for 28 bytes after tail padding.
    /// </summary>
    internal struct TextEntry
    {
        public byte Marker;
        public byte Version;
        public byte Reserved;
        public byte Status;
        public int Offset;
        public byte Priority;
        public int Length;
        public int Value;
        public byte Channel;
        public byte Style;
        public byte Scale;
        public byte Mask;
        public byte Code;
        public byte Level;
        public byte Trailer;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct DeviceRecord
    {
        /// <summary>
        /// Under the default ANSI character set, each string takes 48 bytes and holds at most 47
        /// characters plus a terminating null. The whole struct is 48 + 48 + 6 × 4 = 120 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
        public string Title;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
        public string Description;
        public uint Status;
        public uint Code;
        public uint Width;
        public uint Height;
        public uint Depth;
        public uint Extent;
    }

    /// <summary>
    /// Pack = 1 makes this 7 bytes; natural alignment would pad it to 8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct DeviceVersion
    {
        public ushort Major;
        public ushort Minor;
        public ushort Build;
        public byte Revision;
    }

    /// <summary>
    /// 16 + 6 + 4 = 26 bytes with no padding between the differently sized fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct RouteEntry
    {
        public uint Block1;
        public uint Block2;
        public uint Block3;
        public uint Block4;
        public ushort Word1;
        public ushort Word2;
        public ushort Word3;
        public byte Octet1;
        public byte Octet2;
        public byte Octet3;
        public byte Octet4;
    }

    /// <summary>
    /// The seven uints end at offset 28, so StartTicks sits unaligned at 28 and EndTicks at 36, for
    /// 44 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct DiskStatistics
    {
        public uint Counter1;
        public uint Counter2;
        public uint Counter3;
        public uint Counter4;
        public uint Counter5;
        public uint Counter6;
        public uint Counter7;
        public long StartTicks;
        public long EndTicks;
    }

    /// <summary>
    /// This holds a SafeFileHandle reference, so it is a managed holder rather than a blittable
    /// record. Copying the struct shares that one handle object, so disposing FileHandle through
    /// any copy closes it for all copies, while Handle is only a copied number.
    /// </summary>
    internal struct DeviceHandleInfo
    {
        internal IntPtr Handle;
        internal SafeFileHandle FileHandle;
        internal int Index;
    }

    /// <summary>
    /// 1 + 1 + 2 + 2 + 1 + 1 = 8 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct FrameHeader
    {
        public byte Kind;
        public byte Priority;
        public ushort Length;
        public ushort Sequence;
        public byte Flags;
        public byte Checksum;
    }

    /// <summary>
    /// 4 + 4 + 1024 = 1032 bytes. Payload must have exactly 1024 elements to marshal, whatever
    /// Length holds.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SimEventStamp
    {
        public uint Checksum;
        public uint Length;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
        public byte[] Payload;
    }
}
