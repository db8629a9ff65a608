/*
 * Twelve TCASRAEnum values; None is 0, so default fields read None.
 */
namespace BeldaLor
{
    public enum TCASRAEnum
    {
        None,
        Traffic,
        Climb, 
        Descend,
        CrossingClimb,
        CrossingDescend,
        ClimbNow,
        DescendNow,
        IncreaseClimb,
        IncreaseDescend,
        MonitorVS,
        LevelOff

    }
}
