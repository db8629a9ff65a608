/*
 * Casts an object to a Boolean array. Other types throw InvalidCastException.
 */
using System;

namespace ZenreVio
{
    internal sealed class SelectionSerializer
    {

        internal static Boolean[] DisableDisk(Object parentVersion)
        {
            return (Boolean[])parentVersion;
        }
    }
}
