/*
 * Position, flags and attitude packed with no padding, so the uint sits directly between doubles
 * for 44 bytes in all.
 */
using System;
using System.Runtime.InteropServices;

namespace App.Views
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct LatLonAltOrientation
    {
        public double Latitude;
        public double Longitude;
        public double Altitude;
        public uint Flags;
        public double Pitch;
        public double Bank;
    }
}
