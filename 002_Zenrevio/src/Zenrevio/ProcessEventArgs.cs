/*
 * Allocates a nullable GlobalEntityEnum array whose slots all start without a value.
 */
using System;
using ObdeTro;

namespace ZenreVio
{
    internal sealed class ProcessEventArgs
    {

        internal static GlobalEntityEnum?[] DisableDisk(Int32 parentVersion)
        {
            return new GlobalEntityEnum?[parentVersion];
        }
    }
}
