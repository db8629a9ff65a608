/*
 * Refresh modes; NEVER (0) is the default.
 */
namespace Annotations
{
    internal enum RefreshMode
    {
        NEVER = 0,
        ONCE = 1,
        VISUAL_FRAME = 2,
        ON_SET = 3,
        SECOND = 4,
    }
}
