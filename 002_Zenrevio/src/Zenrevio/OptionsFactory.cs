/*
 * Returns the runtime type handle of System.Reflection.Emit.OpCodes, the same handle on every call
 * in a process.
 */
using System;
using System.IO.Ports;
using System.Reflection.Emit;
using FTD2XX_NET;
using log4net;
using ValvaFen;
using ObdeTro;

namespace ZenreVio
{
    internal sealed class OptionsFactory
    {

        internal static RuntimeTypeHandle DisableDisk()
        {
            return typeof(OpCodes).TypeHandle;
        }
    }
}
