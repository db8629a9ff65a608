/*
 * Allocates an XDataRef<Boolean> array of the given length, with each slot at its default. A
 * negative count throws OverflowException.
 */
using System;
using System.ServiceModel;
using Microsoft.FlightSimulator.SimConnect;
using CyvoTor;
using ObdeTro;
using FSUIPC;

namespace ZenreVio
{
    internal sealed class TreeNodeTable
    {

        internal static XDataRef<Boolean>[] DisableDisk(Int32 parentVersion)
        {
            return new XDataRef<Boolean>[parentVersion];
        }
    }
}
