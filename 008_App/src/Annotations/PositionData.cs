/*
 * Packs a position sample with no padding between fields. A header struct and a 3D position come
 * first, then sequence, kind, code, attitude and engine values in fixed order.
 */
using System.Runtime.InteropServices;

namespace Annotations {
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PositionData {
        public AltitudeInfo Header;
        public Position3D Payload;
        public uint Sequence;
        public int Kind;
        public int Code;
        public float Pitch;
        public float Roll;
        public float Yaw;
        public float Throttle;
        public float Mixture;
    }
}
