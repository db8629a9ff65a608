/*
 * Returns the runtime type handle of GlobalEntityEnum, identical on every call within one process.
 */
using System;
using System.ServiceModel.Channels;
using ObdeTro;

namespace ZenreVio
{
    internal sealed class NodeToken
    {

        internal static RuntimeTypeHandle DisableDisk()
        {
            return typeof(GlobalEntityEnum).TypeHandle;
        }
    }
}
