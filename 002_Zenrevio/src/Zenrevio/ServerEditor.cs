/*
 * Returns the runtime type handle of IAudioProvider, the same handle on every call.
 */
using System;
using Phidgets;
using ValvaFen;
using BeldaLor;
using System.Net.Http;

namespace ZenreVio
{
    internal sealed class ServerEditor
    {
     
        internal static RuntimeTypeHandle DisableDisk()
        {
            return typeof(IAudioProvider).TypeHandle;
        }
    }

}
