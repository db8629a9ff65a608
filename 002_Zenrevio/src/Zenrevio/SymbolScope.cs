/*
 * Casts an object to a Phidgets AnalogOutput. An object of another type throws
 * InvalidCastException rather than returning null.
 */
using System;
using System.Net.Http;
using System.ServiceModel;
using FSUIPC;
using Phidgets;
using BeldaLor;
using ValvaFen;
using System.Net.Http.Headers;

namespace ZenreVio
{
    internal sealed class SymbolScope
    {

        internal static AnalogOutput DisableDisk(Object parentVersion)
        {
            return (AnalogOutput)parentVersion;
        }

    }
}
