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
        /// Forwards both arguments unchanged and in the same order to EmulatorSite.FindSelection
        /// and returns its result as is; argument order matters.
        /// </summary>
        internal static Boolean DisableDisk(EmulatorSite parentVersion, EmulatorSite propStoreLength)
        {
            return EmulatorSite.FindSelection(parentVersion, propStoreLength);
        }
    }
}
