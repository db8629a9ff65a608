/*
 * Casts an object to AnalogElement, throwing InvalidCastException when it holds another type.
 */
using CyvoTor;
using System;
using Timer = System.Windows.Forms.Timer;
using FSUIPC;

namespace ZenreVio
{
    internal sealed class PluginResolver
    {

        internal static AnalogElement DisableDisk(Object parentVersion)
        {
            return (AnalogElement)parentVersion;
        }
    }
}
