/*
 * Allocates a BitmapLayout array of the given length, with default slots.
 */
using System;

namespace ZenreVio
{
    internal sealed class TreeNodeConverter
    {

        internal static BitmapLayout[] DisableDisk(Int32 parentVersion)
        {
            return new BitmapLayout[parentVersion];
        }
    }
}
