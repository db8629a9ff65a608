/*
 * Returns an Int32 array's length as a UIntPtr, so ten elements give 10.
 */
using System;
using System.ServiceModel;

namespace ZenreVio
{
    internal sealed class TreeNodeAttribute  
    {
        internal static UIntPtr DisableDisk(Int32[] parentVersion)
        {
            return (UIntPtr)(UInt64)(parentVersion.Length);
        }
    }
}
