/*
 * Compares two Type objects with ==, so List<int> and List<long> count as different and two nulls
 * count as equal.
 */
using System;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using BeldaLor;
using Microsoft.FlightSimulator.SimConnect;

namespace ZenreVio
{
    internal sealed class PackageType
    {

        internal static Boolean DisableDisk(Type parentVersion, Type propStoreLength)
        {
            return (parentVersion == propStoreLength);
        }

    }
}
