/*
 * Nine object reference kinds with explicit values 0 to 8.
 */
namespace Dispatch
{
    internal enum SimObjectType
    {
        OBJECT_PANEL = 0,
        OBJECT_VIRTUAL = 1,
        OBJECT_CENTER = 2,
        OBJECT_PILOT = 3,
        TOWER = 4,
        FIXED = 5,
        WORLD_OBJECT = 6,
        LATLONALT_ORTHOGONAL = 7,
        OBJECT_AI_VIRTUAL = 8
    }
}
