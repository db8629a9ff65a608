using System;
using System.ServiceModel.Channels;
using System.Windows.Forms;
using BeldaLor;
using ValvaFen;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;
using System.ServiceModel;

namespace ZenreVio
{
    /// <summary>
    /// Static holder for a single comparison helper.
    /// </summary>
    internal sealed class PluginSet
    {

        /// <summary>
        /// Forwards both arguments unchanged and in the same order to EmulatorSite's != and
        /// returns its result as is; swapping the arguments changes which one that operator
        /// treats as first.
        /// </summary>
        internal static Boolean DisableDisk(EmulatorSite parentVersion, EmulatorSite propStoreLength)
        {
           return parentVersion != propStoreLength;
        }
    }
}
