/*
 * Views an object as a Gauge, or returns null when it is not one.
 */
using System;
using CyvoTor;

namespace ZenreVio
{
    internal sealed class PcitureSet
    {

        internal static Gauge DisableDisk(Object parentVersion)
        {
            return (parentVersion as Gauge);
        }
    }
}
