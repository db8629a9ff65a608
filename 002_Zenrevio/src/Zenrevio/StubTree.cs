/*
 * Returns the runtime type handle of ISDK, identical on every call.
 */
using System;
using Newtonsoft.Json.Linq;
using GalveVio;

namespace ZenreVio
{
    internal sealed class StubTree
    {

        internal static RuntimeTypeHandle DisableDisk()
        {
            return typeof(ISDK).TypeHandle;
        }
    }
}
