/*
 * Names selector settings as int codes, with zero meaning none.
 */
namespace FlightSimBridge
{
    internal enum SelectorPosition : int
    {
        NONE = 0,
        LEFT = 1,
        RIGHT = 2,
        CENTER = 3,
        WATER = 4,
        A = 5,
        B = 6
    }
}
