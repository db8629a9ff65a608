/*
 * Returns a Leg array's length as nuint, for example 5 legs give 5.
 */
using ZenreVio;
using CyvoTor;
using BeldaLor;
using System;

namespace ZenreVio
{
    internal sealed class VectorHelper
    {
        internal static nuint DisableDisk(Leg[] parentVersion)
        {
            return (nuint)parentVersion.Length;
        }
    }
}
