/*
 * Allocates a Failure array of the requested length, with every slot at the type's default value.
 * Zero gives an empty array, and a negative count throws OverflowException before anything is
 * allocated.
 */
using System;
using System.Windows.Forms;
using BeldaLor;
using ValvaFen;
using Microsoft.Win32;
using log4net;
using log4net.Config;
using Timer = System.Windows.Forms.Timer;
using ObdeTro;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Net.Http;
using log4net.Core;
using CyvoTor;
using log4net.Appender;

namespace ZenreVio
{
    internal sealed class PaneTree
    {

        internal static Failure[] DisableDisk(Int32 parentVersion)
        {
            return new Failure[parentVersion];
        }

    }
}
