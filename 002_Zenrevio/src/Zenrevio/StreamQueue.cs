/*
 * Returns how many entries a PropertyInfo array holds, as a UIntPtr.
 */
using System;
using System.Reflection;

namespace ZenreVio
{
    internal sealed class StreamQueue
    {
        
        internal static UIntPtr DisableDisk(PropertyInfo[] parentVersion)
        {
            return (UIntPtr)(UInt64)(parentVersion.Length);
        }
    }
}
