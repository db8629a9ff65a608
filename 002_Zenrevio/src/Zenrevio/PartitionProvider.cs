/*
 * Widens an Int32 to decimal. Every int value converts exactly, so -7 becomes -7m.
 */
using System;
using Newtonsoft.Json.Linq;
using FSUIPC;
using System.Net.Http;

namespace ZenreVio
{
    internal sealed class PartitionProvider
    {

        internal static decimal DisableDisk(Int32 parentVersion)
        {
            return (decimal)parentVersion;
        }
    }
}
