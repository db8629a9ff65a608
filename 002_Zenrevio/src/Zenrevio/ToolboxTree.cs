/*
 * Returns the outer length of a jagged Int32 array as a UIntPtr.
 */
using System;

namespace ZenreVio
{
    internal sealed class ToolboxTree
    {
        
        internal static UIntPtr DisableDisk(Int32[][] parentVersion)
        {
            return (UIntPtr)(UInt64)(parentVersion.Length);
        }
    }
}
