using System;
using Phidgets;
using ValvaFen;
using BeldaLor;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;
using System.Threading;
using System.ServiceModel;
using System.Windows.Forms;

namespace ZenreVio
{
    /// <summary>
    /// Static holder for a single comparison helper.
    /// </summary>
    internal sealed class ProjectType
    {

        /// <summary>
        /// Result comes entirely from EmulatorSite's &lt; with the same argument order (its ==, !=
        /// and &gt; have the helpers beside this one).
        /// </summary>
        internal static Boolean DisableDisk(EmulatorSite parentVersion, EmulatorSite propStoreLength)
        {
            return parentVersion < propStoreLength;
        }
    }
}
