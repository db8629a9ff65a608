/*
 * Packed interop record: a 16-byte Guid and a 32-byte ANSI title, then sizes, positions, doubles,
 * two transforms and four ints, all back to back in declared order.
 */
namespace FlightSimInterop
{
    using System;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    internal struct ObjectRecord
    {
        public Guid Identifier;
        /// <summary>
        /// Title is a 32-byte buffer, and ByValTStr keeps one byte for the terminator, so at most
        /// 31 characters survive. Width therefore starts at offset 48.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x20)]
        public string Title;
        public uint Width;
        public uint Height;
        public GeoPosition Position;
        public double Scale;
        public uint Rank;
        public GeoPosition Velocity;
        public double Pitch;
        public double Roll;
        public double Yaw;
        public double Latitude;
        public double Longitude;
        public double Altitude;
        public double Radius;
        public Position3D Transform;
        public Position3D InverseTransform;
        public double Weight;
        public int StartIndex;
        public int EndIndex;
        public int Sequence;
        public int Generation;
    }
}
