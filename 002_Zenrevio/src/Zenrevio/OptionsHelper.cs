using System.Reflection;
using CyvoTor;
using BeldaLor;
using System.Threading;
using System.Windows.Forms;
using ZenreVio.Properties;
using Timer = System.Windows.Forms.Timer;
using AircraftSimulator = BeldaLor.ProSimData;

namespace ZenreVio
{
    /// <summary>
    /// Static holder for a single cast helper.
    /// </summary>
    internal sealed class OptionsHelper
    {

        /// <summary>
        /// Direct cast: null passes through as null, and any non-MethodBase object throws
        /// InvalidCastException.
        /// </summary>
        internal static MethodBase DisableDisk(object parentVersion)
        {
            return (MethodBase)parentVersion;
        }
    }
}
