/*
 * Packed record joining a start location, offset, duration and code with enum-typed facility
 * attributes. Pack = 1 leaves no padding, so field order alone fixes every native offset.
 */
using System.Runtime.InteropServices;

namespace FlightDataBridge {
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct FacilityRecord {
        public StartLocation Status;

        public uint Offset;

        public uint Duration;

        public int Code;

        public ParkingType Parking;

        public OriginType Origin;

        public uint Serial;

        public FacilityKind Kind;

        public SurfaceCondition Surface;

        public SurfaceType Mode;
    }
}
