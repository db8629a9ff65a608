/*
 * Packed record of pitch, roll and yaw as three floats, twelve bytes with no padding between them.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct AngularSample
    {
        public float Pitch;

        public float Roll;

        public float Yaw;
    }
}
