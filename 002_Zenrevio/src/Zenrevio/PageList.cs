/*
 * Casts an object to SimulatorEnum. An object of a mismatched type throws InvalidCastException.
 */
using System;
using System.Windows.Forms;
using BeldaLor;
using Timer = System.Windows.Forms.Timer;
using log4net;
using System.Timers;

namespace ZenreVio
{
    internal sealed class PageList
    {

        internal static SimulatorEnum DisableDisk(Object parentVersion)
        {
            return (SimulatorEnum)parentVersion;
        }
    }
}
