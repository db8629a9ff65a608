/*
 * Packed position record of five doubles and one 32-bit heading; Pack = 1 leaves no padding, so it
 * spans 24 + 4 + 16 = 44 bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace Aircraft_Systems
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct GeoPositionData
    {
        public double Latitude;
        public double Longitude;
        public double Altitude;
        public UInt32 Heading;
        public double Pitch;
        public double Bank;
    }
}
