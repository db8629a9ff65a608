/*
 * Returns the runtime type handle of ContextList. The handle is the same on every call within one
 * process.
 */
using System;
using System.Threading;
using System.Linq.Expressions;
using System.Net.NetworkInformation;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;


namespace ZenreVio
{
    internal sealed class QueueDictionary
    {

        internal static RuntimeTypeHandle DisableDisk()
        {
            return typeof(ContextList).TypeHandle;
        }
    }
}
