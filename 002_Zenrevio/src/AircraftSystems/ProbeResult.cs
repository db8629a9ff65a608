/*
 * Sequential layout with default packing: two ints, then six ints and six bytes marshalled inline
 * as fixed-size arrays.
 */
using System;
using System.Runtime.InteropServices;

namespace AircraftSystems
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct ProbeResult
    {
        public int Identifier;

        public int Revision;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public int[] Values;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] Flags;
    }
}
