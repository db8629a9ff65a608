/*
 * ALL_CRAFT is set to 1, sharing ALL's value, so AIRCRAFT onward continue from 2.
 */
namespace Dispatch
{
    enum ObjectCategory
    {
        USER,
        ALL,
        ALL_CRAFT = 1,
        AIRCRAFT,
        HELICOPTER,
        BOAT,
        GROUND,
        MISSION,
        MOBILE_SCENERY
    }
}
