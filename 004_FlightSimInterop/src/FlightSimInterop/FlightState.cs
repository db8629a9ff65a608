/*
 * Packed flight snapshot laid out in field order: two nested records, then a timestamp, status and
 * flag words, and five control floats.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct FlightState
    {
        public RotationAngles Rotation;

        public AttitudeData Attitude;

        /// <summary>
        /// Timestamp through Flaps add 32 bytes after the nested records.
        /// </summary>
        public uint Timestamp;

        public int Status;

        public int Flags;

        public float Throttle;

        public float Elevator;

        public float Aileron;

        public float Rudder;

        public float Flaps;
    }
}
