/*
 * Views an object as a FunctionOptions. The result is null both for null input and for an object
 * of another type, so one null check covers both cases.
 */
using System;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;
using log4net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Net.Http;
using System.ServiceModel.Description;
using System.Threading;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using ValvaFen;
using BeldaLor;
using System.IO.Ports;

namespace ZenreVio
{
    internal sealed class PaneContext
    {

        internal static FunctionOptions DisableDisk(Object parentVersion)
        {
            return (parentVersion as FunctionOptions);
        }
    }
}
