/*
 * Packed interop sector record: name block, number, suffix, value, category, kind, flags, extra
 * block, runway designator and surface, in field order.
 */
using System;
using System.Runtime.InteropServices;
namespace App.Sequences
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SectorData
    {
        public _tfrTRZMhQEWhbwucqxQ7tkAb3Qt Name;
        public uint Number;
        public uint Suffix;
        public int Value;
        public AirportData Category;
        public ParkingType Kind;
        public uint Flags;
        public _jDsPYVAVPaYgs6xAmhoYdC0HcXK Extra;
        /// <summary>
        /// RunwayDesignator is backed by int, so this field takes four bytes.
        /// </summary>
        public RunwayDesignator Designator;
        public SurfaceType Surface;
    }
}
