/*
 * Compares two strings by value, ordinally. Null differs from "" but equals null.
 */
using System;

namespace ZenreVio
{
    internal sealed class ResourceSet
    {
        
        internal static Boolean DisableDisk(String parentVersion, String propStoreLength)
        {
            return (parentVersion != propStoreLength);
        }
    }
}
