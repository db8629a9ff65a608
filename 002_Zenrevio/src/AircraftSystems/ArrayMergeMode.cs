/*
 * Names four array-combining modes; Concat is zero and so the default value.
 */
namespace AircraftSystems
{
    public enum ArrayMergeMode
    {
        Concat,
        Union,
        Replace,
        Merge
    }
}
