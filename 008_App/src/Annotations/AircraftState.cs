/*
 * Packed snapshot of an aircraft: position, attitude, flags and control values. Fields sit in
 * declaration order with no padding, so reordering or retyping a field shifts every later offset.
 */
using System;
using System.Runtime.InteropServices;

namespace Annotations
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct AircraftState
    {
        public Vector3d Position;
        public Attitude Attitude;
        public uint Flags;
        public int Heading;
        public int Speed;
        public float Pitch;
        public float Bank;
        public float Throttle;
        public float Flaps;
        public float Fuel;
    }
}
