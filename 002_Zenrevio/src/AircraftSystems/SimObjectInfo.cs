/*
 * A packed record read in field order: a Guid, a fixed-width title, two uints, axis and scale
 * settings, geometry doubles, two coordinates, a range and four colour channel ints.
 */
using System;
using System.Runtime.InteropServices;

namespace AircraftSystems
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SimObjectInfo
    {
        public Guid Id;

        /// <summary>
        /// The title keeps at most 31 characters after marshaling, since the 32-character buffer
        /// includes the terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string Title;

        public uint Major;

        public uint Minor;

        public AxisKind Axis;

        public double Scale;

        public uint Flags;

        public AxisKind SecondAxis;

        public double Offset;

        public double Rotation;

        public double Left;

        public double Top;

        public double Right;

        public double Bottom;

        public double Depth;

        public GeoCoordinate Origin;

        public GeoCoordinate Target;

        public double Range;

        public int Red;

        public int Green;

        public int Blue;

        public int Alpha;
    }
}
