/*
 * Mutable pair of int coordinates; the default value is (0, 0).
 */
namespace AircraftSystems
{
    internal struct GridPoint
    {
        public int X;
        public int Y;
    }
}
