/*
 * Origin coordinates plus four 16-bit codes in default sequential layout, not packed.
 */
namespace AircraftSystems {
    internal struct ScreenRegion {
        public int OriginX;
        public int OriginY;
        public short Code1;
        public short Code2;
        public short Code3;
        public short Code4;
    }
}
