/*
 * Returns the length of a ReferenceConverter array as a UIntPtr. A length is never negative, so
 * going through UInt64 cannot overflow even in a 32-bit process.
 */
using System;
using System.Net.Http;
using Microsoft.FlightSimulator.SimConnect;
using Phidgets;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;

namespace ZenreVio
{
    internal sealed class PartitionService
    {


        internal static UIntPtr DisableDisk(QueueType.OptionsInvoker.ReferenceConverter[] parentVersion)
        {
            return (UIntPtr)(UInt64)(parentVersion.Length);
        }
    }
}
