/*
 * Two modes; Manual is zero, so an unset value means Manual.
 */
namespace Dispatch
{
    internal enum UpdateMode
    {
        Manual = 0,
        Automatic = 1,
    }
}
