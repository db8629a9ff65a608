/*
 * Lists object categories for selecting the user's object, all objects or one kind, numbered 0 to
 * 5.
 */
namespace FlightSimInterop
{
    internal enum ObjectCategory
    {
        USER = 0,
        ALL = 1,
        AIRCRAFT = 2,
        HELICOPTER = 3,
        BOAT = 4,
        GROUND = 5,
    }
}
