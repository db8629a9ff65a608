/*
 * Object categories, in which AIRCRAFT and AIRPLANE share the value 2.
 */
namespace Dispatch
{
    internal enum ObjectCategory2
    {
        USER = 0,
        ALL = 1,
        AIRCRAFT = 2,
        AIRPLANE = 2,
        HELICOPTER = 3,
        BOAT = 4,
        GROUND = 5,
        WEAPON = 6
    }
}
