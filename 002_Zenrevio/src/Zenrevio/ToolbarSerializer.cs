/*
 * Allocates an IElectricElement array of the given length, with each slot at its default.
 */
using System;
using CyvoTor;

namespace ZenreVio
{
    internal sealed class ToolbarSerializer
    {

        internal static IElectricElement[] DisableDisk(Int32 parentVersion)
        {
            return new IElectricElement[parentVersion];
        }
    }
}
