/*
 * Returns an Object array's length as a UIntPtr, counting null entries too.
 */
using System;

namespace ZenreVio
{
    internal sealed class TemplateEventArgs  
    {
        
        internal static UIntPtr DisableDisk(Object[] parentVersion)
        {
            return (UIntPtr)(UInt64)(parentVersion.Length);
        } 

    }
}
