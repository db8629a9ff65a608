/*
 * Allocates the outer level of a jagged Int16 array. The inner rows start null.
 */
using System;
using BeldaLor;

namespace ZenreVio
{
    internal sealed class QueueScope
    {

        internal static Int16[][] DisableDisk(Int32 parentVersion)
        {
            return new Int16[parentVersion][];
        }
    }
}
