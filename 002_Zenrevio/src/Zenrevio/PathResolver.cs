/*
 * Views an object as a NumericalOutput. Any object of another type, and null itself, come back as
 * null, so this never throws InvalidCastException.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Net.Http;
using System.Threading;
using System.Windows.Forms;
using FSUIPC;
using CyvoTor;
using BeldaLor;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;


namespace ZenreVio
{
    internal sealed class PathResolver
    {

        internal static NumericalOutput DisableDisk(Object parentVersion)
        {
            return (parentVersion as NumericalOutput);
        }
    }
}
