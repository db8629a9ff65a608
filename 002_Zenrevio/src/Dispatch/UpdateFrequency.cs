/*
 * Names update rates: never, once, per visual frame, on set and per second.
 */
namespace Dispatch
{
    public enum UpdateFrequency
    {
        NEVER = 0,
        ONCE = 1,
        VISUAL_FRAME = 2,
        ON_SET = 3,
        SECOND = 4
    }
}
