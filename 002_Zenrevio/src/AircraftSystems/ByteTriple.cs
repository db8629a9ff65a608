/*
 * A plain mutable value type carrying three bytes as public fields, copied whole on assignment.
 */
namespace AircraftSystems
{
    internal struct ByteTriple
    {
        // ================ Fields ================ //

        public byte FirstByte;
        public byte SecondByte;
        public byte ThirdByte;

        // ================ Fields ================ //
    }
}
