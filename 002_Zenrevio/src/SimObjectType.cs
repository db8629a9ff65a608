/// <summary>
/// Object categories; ALL_CRAFT is an alias sharing ALL's value, 1.
/// </summary>
enum SimObjectType
{
    USER,

    ALL,
    ALL_CRAFT = ALL,

    AIRCRAFT,

    HELICOPTER,

    BOAT,

    GROUND,

    MISSION,

    MOBILE_SCENERY,
}
