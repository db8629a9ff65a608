/*
 * Returns the runtime type handle of SimulatorEnum, the same handle on every call.
 */
using Phidgets;
using System;
using System.Linq.Expressions;
using BeldaLor;

namespace ZenreVio
{
    internal sealed class StubType
    {

        internal static RuntimeTypeHandle DisableDisk()
        {
            return typeof(SimulatorEnum).TypeHandle;
        }
    }
}
