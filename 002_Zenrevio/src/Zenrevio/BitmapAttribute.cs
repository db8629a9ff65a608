/*
 * Shares one writable static float array, null until some code assigns it.
 */
using System.Runtime.CompilerServices;
using System.Drawing.Imaging;

namespace ZenreVio
{
    sealed class BitmapAttribute
    {
        internal static float[] parentVersion;
    }
}
