/*
 * Allocates a ClientQueue array of the given length; slots start at default, and a negative length
 * throws.
 */
using CyvoTor;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class WindowSettings
    {
        internal static ClientQueue[] DisableDisk(int parentVersion)
        {
            return new ClientQueue[parentVersion];
        }
    }
}
