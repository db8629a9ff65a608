/*
 * Caching policy choices, where Default and Never share 0 and so compare equal.
 */
namespace Dispatch
{
    internal enum CacheMode
    {
        Default = 0,
        Never = 0,
        AsNecessary = 1,
        Always = 2
    }
}
