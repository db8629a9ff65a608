/*
 * Five path item kinds; StraightPathTo is 0, the default value.
 */
namespace BeldaLor
{
    public enum PathItemTypeEnum
    {
        StraightPathTo,
        TurnTo,
        InitialPoint,
        PathBreak,
        Label
    }
}
