/*
 * Allocates a Bus array of the requested length, with every slot at its default. A count of zero
 * yields an empty array, and a negative count throws OverflowException.
 */
using System;
using System.ServiceModel;
using Newtonsoft.Json.Linq;
using ValvaFen;
using CyvoTor;
using BeldaLor;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;
using System.IO.Ports;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class PackageProvider
    {

        internal static Bus[] DisableDisk(Int32 parentVersion)
        {
            return new Bus[parentVersion];
        }
    }
}
