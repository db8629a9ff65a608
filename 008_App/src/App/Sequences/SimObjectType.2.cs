/*
 * Kinds of simulation object. ALL and ALL_CRAFT share the value 1, so naming the value 1 can give
 * either one.
 */
namespace App.Sequences
{
    internal enum SimObjectType
    {
        USER = 0x0000_0000,
        ALL = 0x0000_0001,
        ALL_CRAFT = 0x0000_0001,
        AIRCRAFT = 0x0000_0002,
        HELICOPTER = 0x0000_0003,
        BOAT = 0x0000_0004,
        GROUND = 0x0000_0005,
        MISSION = 0x0000_0006,
        MOBILE_SCENERY = 0x0000_0007
    }
}
