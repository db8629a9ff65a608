/*
 * Packs three position doubles, a uint of flags and two attitude doubles into 44 bytes; Pack = 1
 * leaves no padding, so Pitch sits at offset 28.
 */
using System;
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PlaneLocation
    {
        public double Latitude;
        public double Longitude;
        public double Altitude;
        public uint Flags;
        public double Pitch;
        public double Bank;
    }
}
