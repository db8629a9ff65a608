/*
 * Seven pattern legs numbered 0 to 6; NONE is zero and so the default value.
 */
namespace AircraftSystems
{
    internal enum PatternLeg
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
