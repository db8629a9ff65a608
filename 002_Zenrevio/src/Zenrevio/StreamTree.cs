/*
 * Allocates a RadioIDEnum array of the given length, with every element at its default value.
 */
using System;
using Phidgets;
using BeldaLor;
using Microsoft.FlightSimulator.SimConnect;

namespace ZenreVio
{
    internal sealed class StreamTree
    {
        
        internal static RadioIDEnum[] DisableDisk(Int32 parentVersion)
        {
            return new RadioIDEnum[parentVersion];
        }
    }
}
