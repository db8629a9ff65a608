/*
 * Five update rates numbered 0 to 4; NEVER is zero, so an unset rate means never.
 */
namespace AircraftSystems
{
    public enum UpdateFrequency
    {
        NEVER,
        ONCE,
        VISUAL_FRAME,
        SIM_FRAME,
        SECOND
    }
}
