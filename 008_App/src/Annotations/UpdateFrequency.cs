/*
 * Update intervals valued 0 to 4, with NEVER at zero as the default.
 */
namespace Annotations {
    internal enum UpdateFrequency {
        NEVER,
        ONCE,
        VISUAL_FRAME,
        SIM_FRAME,
        SECOND
    }
}
