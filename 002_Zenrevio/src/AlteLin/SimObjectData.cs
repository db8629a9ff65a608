/*
 * Packed layout of one simulation object record: id, title, flags, positions, motion and attitude
 * values, control settings and trailing integers.
 */
using System;
using System.Runtime.InteropServices;

namespace AlteLin
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct SimObjectData
    {
        public Guid SimObjectId;
        /// <summary>
        /// ObjectTitle marshals inline as a 32-character buffer; ByValTStr keeps one slot for the
        /// terminator, so titles longer than 31 characters are cut.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string ObjectTitle;
        public uint Flags;
        public uint Index;
        public DataDefinitionId Origin;
        public double Latitude;
        public uint Altitude;
        public DataDefinitionId Destination;
        public double Speed;
        public double Pitch;
        public double Bank;
        public double Heading;
        public double Roll;
        public double Throttle;
        public double Mixture;
        public PositionVector StartPosition;
        public PositionVector EndPosition;
        public double Distance;
        public int Mode;
        public int Category;
        public int Tag;
        public int Reserved;
    }
}
