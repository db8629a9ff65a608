/*
 * Casts an object to an FSUIPC Offset<Int16>. An Offset with any other element type throws
 * InvalidCastException.
 */
using System;
using System.Windows.Forms;
using GalveVio;
using FSUIPC;
using BeldaLor;
using Microsoft.FlightSimulator.SimConnect;

namespace ZenreVio
{
    internal sealed class PageManager
    {

        internal static Offset<Int16> DisableDisk(Object parentVersion)
        {
            return (Offset<Int16>)parentVersion;
        }
    }
}
