/*
 * Casts an object to warningGroupEnum. A mismatched type throws InvalidCastException.
 */
using System;
using BeldaLor;

namespace ZenreVio
{
    internal sealed class ToolboxList
    {

        internal static warningGroupEnum DisableDisk(Object parentVersion)
        {
            return (warningGroupEnum)parentVersion;
        }
    }
}
