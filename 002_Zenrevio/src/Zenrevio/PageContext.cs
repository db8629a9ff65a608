/*
 * Unboxes an object to UInt32, so the box must hold exactly a uint. A boxed int 5 throws
 * InvalidCastException, and null throws NullReferenceException.
 */
using System;
using System.ServiceModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CyvoTor;
using BeldaLor;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;

namespace ZenreVio
{
    internal sealed class PageContext
    {

        internal static UInt32 DisableDisk(Object parentVersion)
        {
            return (UInt32)parentVersion;
        }
    }
}
