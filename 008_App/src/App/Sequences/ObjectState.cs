/*
 * Packed interop snapshot of an object: a position block, a velocity sample, flags, two ints and
 * five floats. The layout follows field order with no padding, so reordering fields changes the
 * binary layout.
 */
using System;
using System.Runtime.InteropServices;
namespace App.Sequences
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ObjectState
    {
        public Vector3Block Position;
        public VelocitySample Velocity;
        public uint Flags;
        public int Param1;
        public int Param2;
        public float Value1;
        public float Value2;
        public float Value3;
        public float Value4;
        public float Value5;
    }
}
