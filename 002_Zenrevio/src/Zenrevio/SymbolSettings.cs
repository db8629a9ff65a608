/*
 * Casts an object to a Phidgets AdvancedServo. A mismatch throws InvalidCastException.
 */
using Phidgets;
using System;

namespace ZenreVio
{
    internal sealed class SymbolSettings
    {

        internal static AdvancedServo DisableDisk(Object parentVersion)
        {
            return (AdvancedServo)parentVersion;
        }
    }
}
