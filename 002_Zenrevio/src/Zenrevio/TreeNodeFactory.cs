using System;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;
using System.Threading;
using System.Linq.Expressions;
using System.ServiceModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using log4net;
using MyStreamReader = System.IO.StreamReader;
using ValvaFen;
using BeldaLor;
using GalveVio;
using System.Net.Http;
using CyvoTor;

namespace ZenreVio
{
    /// <summary>
    /// Static holder for a single array factory.
    /// </summary>
    internal sealed class TreeNodeFactory
    {

        /// <summary>
        /// The CyvoTor qualifier fixes which Valve type is allocated, since several namespaces
        /// are imported here; each slot starts at its default, and a negative count throws
        /// OverflowException.
        /// </summary>
        internal static CyvoTor.Valve[] DisableDisk(Int32 parentVersion)
        {
            return (new CyvoTor.Valve[parentVersion]);
        }
    }
}
