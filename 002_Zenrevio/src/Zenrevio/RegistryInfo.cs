/*
 * Casts an object to IUpdaterCallback. A mismatch throws InvalidCastException.
 */
using System;
using BeldaLor;

namespace ZenreVio
{
    internal sealed class RegistryInfo
    {

        internal static IUpdaterCallback DisableDisk(Object parentVersion)
        {
            return (IUpdaterCallback)parentVersion;
        }
    }

}
