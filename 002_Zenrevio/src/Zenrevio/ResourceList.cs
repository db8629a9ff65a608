using System;
using ValvaFen;
using BeldaLor;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;

namespace ZenreVio
{
    /// <summary>
    /// Static holder for a single comparison helper.
    /// </summary>
    internal sealed class ResourceList
    {
        
        /// <summary>
        /// Forwards both arguments unchanged and in the same order to EmulatorSite's == and
        /// returns its result as is.
        /// </summary>
        internal static Boolean DisableDisk(EmulatorSite parentVersion, EmulatorSite propStoreLength)
        {
            return parentVersion == propStoreLength;
        }

    }
}
