using System;
using BeldaLor;

namespace ZenreVio
{
 /// <summary>
 /// Static holder for a single array factory.
 /// </summary>
 internal sealed class ResourceInfo
 {  
    /// <summary>
    /// Allocates an array of the given length; a negative count throws OverflowException.
    /// </summary>
    internal static ZENTENOR429[] DisableDisk(Int32 parentVersion)
    {
        return new ZENTENOR429[parentVersion];
    }
    }
}
