/*
 * Allocates a LineSite array of the given length; a negative length throws.
 */
using ZenreVio;

namespace ZenreVio
{
    internal sealed class WindowEventArgs
    {
        internal static LineSite[] DisableDisk(int parentVersion)
        {
            return new LineSite[parentVersion];
        }
    }
}
