/*
 * Unboxes an object that must hold exactly a UInt16. A boxed int throws InvalidCastException.
 */
using System;

namespace ZenreVio
{
    internal sealed class ToolboxStream
    {

        internal static UInt16 DisableDisk(Object parentVersion)
        {
            return (UInt16)parentVersion;
        }
    }
}
