/*
 * Casts an object to a Phidgets InterfaceKit. Unlike an as cast, a mismatch throws
 * InvalidCastException.
 */
using System;
using Phidgets;
using FSUIPC;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class ToolboxAttribute  
    {

        internal static InterfaceKit DisableDisk(Object parentVersion)
        {
            return (InterfaceKit)parentVersion;
        }
    }
}
