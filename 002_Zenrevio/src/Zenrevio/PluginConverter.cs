/*
 * Casts an object to Calibrator. A mismatched type throws InvalidCastException.
 */
using System;
using CyvoTor;
using GalveVio;

namespace ZenreVio
{
    internal sealed class PluginConverter
    {

        internal static Calibrator DisableDisk(Object parentVersion)
        {
            return (Calibrator)parentVersion;
        }
    }
}
