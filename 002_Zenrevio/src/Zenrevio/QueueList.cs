/*
 * Casts an object to IndicatorColor. A mismatched type throws InvalidCastException.
 */
using System;
using System.Windows.Forms;
using CyvoTor;
using BeldaLor;

namespace ZenreVio
{
    internal sealed class QueueList
    {

        internal static IndicatorColor DisableDisk(Object parentVersion)
        {
            return (IndicatorColor)parentVersion;
        }

    }
}
