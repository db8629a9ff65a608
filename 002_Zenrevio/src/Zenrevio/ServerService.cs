/*
 * Sets the caller's nullable Boolean, passed by ref, to null rather than false.
 */
using System;
using System.ServiceModel;

namespace ZenreVio
{
    internal sealed class ServerService
    {
        
        internal static void DisableDisk(ref Boolean? parentVersion)
        {
            parentVersion = default(Boolean?);
        }
    }
}
