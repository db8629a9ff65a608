/*
 * Allocates a PortOption array of the given length, with all slots at default.
 */
using CyvoTor;

namespace ZenreVio
{
    internal sealed class WindowToken
    {
        internal static PortOption[] DisableDisk(int parentVersion)
        {
            return new PortOption[parentVersion];
        }
    }
}
