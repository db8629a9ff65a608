/*
 * Allocates a Zentenor429.DataStruct array of the given length, with default elements.
 */
using System;
using BeldaLor;

namespace ZenreVio
{
 internal sealed class ResourceInfo
 {  
    internal static Zentenor429.DataStruct[] DisableDisk(Int32 parentVersion)
    {
        return new Zentenor429.DataStruct[parentVersion];
    }
    }
}
