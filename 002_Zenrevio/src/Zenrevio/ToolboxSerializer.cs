/*
 * Returns the runtime type handle of DiskOptions, unchanged between calls.
 */
using System;

namespace ZenreVio
{
    internal sealed class ToolboxSerializer
    {
        
        internal static RuntimeTypeHandle DisableDisk()
        {
            return typeof(DiskOptions).TypeHandle;
        }
    }
}
