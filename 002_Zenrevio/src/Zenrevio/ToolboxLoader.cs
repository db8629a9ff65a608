/*
 * Views an object as an Indicator. An object of any other type, or null, yields null instead of an
 * exception.
 */
using System;
using System.ServiceModel.Channels;
using System.Windows.Forms;
using log4net;
using Phidgets;
using FSUIPC;
using CyvoTor;

namespace ZenreVio
{
    internal sealed class ToolboxLoader
    {

        internal static Indicator DisableDisk(Object parentVersion)
        {
            return (parentVersion as Indicator);
        }
    }
}
