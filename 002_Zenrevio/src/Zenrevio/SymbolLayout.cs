/*
 * Converts a decimal to Int32 by truncation, so 2.9m gives 2 and -2.9m gives -2. Values outside
 * the int range throw OverflowException.
 */
using System;

namespace ZenreVio
{
    internal sealed class SymbolLayout
    {

        internal static Int32 DisableDisk(decimal parentVersion)
        {
            return (Int32)parentVersion;
        }
    }
}
