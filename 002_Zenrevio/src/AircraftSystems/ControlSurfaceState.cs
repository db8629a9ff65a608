/*
 * Lays out, with no padding, five axis states, a mode quad, twenty flag bytes, three ints for
 * sequence, timestamp and length, and three closing flag bytes.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
    /// <summary>
    /// Pack = 1 puts Sequence directly after Flag20 with no alignment gap, so adding, removing or
    /// reordering any field shifts every later offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ControlSurfaceState
    {
        public AxisState2 RollAxis;

        public AxisState2 PitchAxis;

        public AxisState2 YawAxis;

        public AxisState2 ThrottleAxis;

        public AxisState2 BrakeAxis;

        public ByteQuad Mode;

        public byte Flag01;

        public byte Flag02;

        public byte Flag03;

        public byte Flag04;

        public byte Flag05;

        public byte Flag06;

        public byte Flag07;

        public byte Flag08;

        public byte Flag09;

        public byte Flag10;

        public byte Flag11;

        public byte Flag12;

        public byte Flag13;

        public byte Flag14;

        public byte Flag15;

        public byte Flag16;

        public byte Flag17;

        public byte Flag18;

        public byte Flag19;

        public byte Flag20;

        public int Sequence;

        public int Timestamp;

        public int Length;

        public byte Flag21;

        public byte Flag22;

        public byte Flag23;
    }
}
