/*
 * Allocates an AddinTable array of the given length, with each slot at its default.
 */
using System;
using Newtonsoft.Json.Linq;

namespace ZenreVio
{
    internal sealed class ReferenceStream
    {
        
        internal static AddinTable[] DisableDisk(Int32 parentVersion)
        {
            return new AddinTable[parentVersion];
        }
    }
}
