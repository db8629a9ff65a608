/*
 * Allocates a GlobalEntityEnum array of the given length, with each element at its default.
 */
using System;
using ObdeTro;

namespace ZenreVio
{
    internal sealed class ServerLayout
    {

        internal static GlobalEntityEnum[] DisableDisk(Int32 parentVersion)
        {
            return new GlobalEntityEnum[parentVersion];
        }
    }
}
