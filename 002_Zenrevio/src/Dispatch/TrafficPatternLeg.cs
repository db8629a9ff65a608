/*
 * Traffic pattern legs, implicitly numbered from NONE = 0 to UPWIND = 6.
 */
namespace Dispatch
{
    internal enum TrafficPatternLeg
    {
        NONE,
        DOWNWIND,
        CROSSWIND,
        SHORT_FINAL,
        FINAL,
        BASE,
        UPWIND
    }
}
