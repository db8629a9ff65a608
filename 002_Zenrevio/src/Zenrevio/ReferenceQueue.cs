/*
 * Returns the runtime type handle of the Activity type that this file's imports resolve to. The
 * handle is the same on each call.
 */
using System;
using System.Windows.Forms;
using CyvoTor;
using Timer = System.Windows.Forms.Timer;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace ZenreVio
{
    internal sealed class ReferenceQueue
    {

        internal static RuntimeTypeHandle DisableDisk()
        {
            return typeof(Activity).TypeHandle;
        }
    }
}
