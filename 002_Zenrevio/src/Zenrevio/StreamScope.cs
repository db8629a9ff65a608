/*
 * Allocates an EmulatorSerializer array of the given length, with each slot at its default.
 */
using System;
using System.IO.Ports;

namespace ZenreVio
{
    internal sealed class StreamScope
    {
        
        internal static EmulatorSerializer[] DisableDisk(Int32 parentVersion)
        {
            return new EmulatorSerializer[parentVersion];
        }
    }
}
