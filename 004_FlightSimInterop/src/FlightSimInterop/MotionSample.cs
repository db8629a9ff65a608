/*
 * Packed angle sample: three floats, then a signed index and unsigned flags, 20 bytes in that
 * fixed order.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct MotionSample
    {
        public float PitchAngle;

        public float BankAngle;

        public float HeadingAngle;

        public int SampleIndex;

        public uint SampleFlags;
    }
}
