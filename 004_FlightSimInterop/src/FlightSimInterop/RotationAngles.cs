/*
 * Packed pitch, roll and yaw as three doubles, 24 bytes with no padding.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct RotationAngles
    {
        public double Pitch;

        public double Roll;

        public double Yaw;
    }
}
