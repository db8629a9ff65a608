/*
 * Casts an object to GateSelectorEnum. A mismatched type throws InvalidCastException.
 */
using Phidgets;
using System;
using CyvoTor;

namespace ZenreVio
{
    internal sealed class StreamAttribute
    {

        internal static GateSelectorEnum DisableDisk(Object parentVersion)
        {
            return (GateSelectorEnum)parentVersion;
        }
    }
}
