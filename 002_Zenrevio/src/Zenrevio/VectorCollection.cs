/*
 * Returns a TCASAircraft array's length as nuint; the length is non-negative, so the cast is
 * lossless.
 */
using CyvoTor;
using ZenreVio;
using BeldaLor;
using System;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class VectorCollection
    {
        internal static nuint DisableDisk(TCASAircraft[] parentVersion)
        {
            return (nuint)parentVersion.Length;
        }
    }
}
