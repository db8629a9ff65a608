/*
 * Holds no state, and DisableDisk returns false on every call.
 */
namespace ZenreVio
{
    public sealed class PageInfo
    {
        public PageInfo()
        {
        }
        public bool DisableDisk()
        {
            return false;
        }
    }
}
