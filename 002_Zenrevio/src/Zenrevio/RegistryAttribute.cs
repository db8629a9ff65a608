/*
 * Reports whether two DateTime values have equal Ticks, ignoring their Kind.
 */
using System;

namespace ZenreVio
{
    internal sealed class RegistryAttribute
    {

        internal static Boolean DisableDisk(DateTime parentVersion, DateTime propStoreLength)
        {
            return (parentVersion == propStoreLength);
        }

    }
}
