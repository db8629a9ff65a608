/*
 * Stores one static PageEventArgs enumerator, null until it is assigned.
 */
using System.Collections.Generic;

namespace ZenreVio
{
    internal sealed class BitmapInvoker
    {
        internal static IEnumerator<PageEventArgs> parentVersion;
    }
}
