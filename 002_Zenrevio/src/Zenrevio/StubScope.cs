/*
 * Allocates the outer level of a jagged Double array. Each row starts null.
 */
using GalveVio;
using System;
using System.Net.Http;

namespace ZenreVio
{
    internal sealed class StubScope
    {

        internal static Double[][] DisableDisk(Int32 parentVersion)
        {
            return new Double[parentVersion][];
        }
    }

}
