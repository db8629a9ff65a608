/*
 * Holds one aircraft's position, id, heading and speed in a byte-packed sequential layout for
 * marshalling.
 */
using System;
using System.Runtime.InteropServices;

namespace Dispatch
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct AircraftState
    {
        public double Latitude;
        public double Longitude;
        public double Altitude;
        public UInt32 Id;
        public double Heading;
        public double Speed;
    }
}
