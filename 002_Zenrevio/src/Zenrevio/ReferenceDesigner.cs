/*
 * Casts an object to ThrustLimitEnum. A mismatched type throws InvalidCastException.
 */
using System;
using ObdeTro;

namespace ZenreVio
{
    internal sealed class ReferenceDesigner
    {

        internal static ThrustLimitEnum DisableDisk(Object parentVersion)
        {
            return (ThrustLimitEnum)parentVersion;
        }
    }
}
