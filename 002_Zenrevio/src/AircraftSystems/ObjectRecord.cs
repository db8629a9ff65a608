/*
 * A packed record with no padding: a header, a location vector, three integer fields and five
 * floats, where field order fixes the marshalled layout.
 */
using System;
using System.Runtime.InteropServices;

namespace AircraftSystems
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ObjectRecord
    {
        public Position3D Header;

        public Vector3d Location;

        public uint Id;

        public int Index;

        public int Group;

        public float X;

        public float Y;

        public float Z;

        public float Pitch;

        public float Heading;
    }
}
