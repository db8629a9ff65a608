/*
 * Allocates only the outer array of a jagged Object array. Each of the given number of rows is
 * null until an inner array is assigned.
 */
using System;
using BeldaLor;
using ValvaFen;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;
using FSUIPC;
using System.ServiceModel;
using System.ServiceModel.Channels;
using CyvoTor;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class PluginSite
    {

        internal static Object[][] DisableDisk(Int32 parentVersion)
        {
            return new Object[parentVersion][];
        }
    }
}
