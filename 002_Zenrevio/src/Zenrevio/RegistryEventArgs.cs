/*
 * Views an object as a FieldInfo, yielding null for a PropertyInfo or any other member.
 */
using System;
using System.Reflection;

namespace ZenreVio
{
    internal sealed class RegistryEventArgs
    {
        
        internal static FieldInfo DisableDisk(Object parentVersion)
        {
            return (parentVersion as FieldInfo);
        }
    }
}
