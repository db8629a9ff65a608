/*
 * Returns the runtime type handle of AspectService. Type.GetTypeFromHandle turns it back into the
 * same Type object as typeof(AspectService).
 */
using System;
using System.ServiceModel;
using Newtonsoft.Json.Linq;
using GalveVio;
using BeldaLor;
using ValvaFen;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;
using System.Threading;

namespace ZenreVio
{
    internal sealed class QueueSerializer
    {

        internal static RuntimeTypeHandle DisableDisk()
        {
            return typeof(AspectService).TypeHandle;
        }
    }
}
