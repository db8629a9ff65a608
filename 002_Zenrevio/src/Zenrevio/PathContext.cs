/*
 * Returns the runtime type handle of IPanels, the same handle on each call.
 */
using BeldaLor;
using System;
using System.Reflection.Emit;
using Phidgets;
using ObdeTro;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class PathContext
    {

        internal static RuntimeTypeHandle DisableDisk()
        {
            return typeof(IPanels).TypeHandle;
        }
    }

}
