/*
 * Allocates a BeaconDescriptor array of the given length, with each slot at its default.
 */
using System;
using BeldaLor;

namespace ZenreVio
{
    internal sealed class ServerEventArgs
    {

        internal static BeaconDescriptor[] DisableDisk(Int32 parentVersion)
        {
            return new BeaconDescriptor[parentVersion];
        }
    }
}
