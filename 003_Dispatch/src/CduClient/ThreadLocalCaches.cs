/*
 * Keeps a Type-to-object map for each thread; because the field is ThreadStatic, it stays null on
 * a thread until that thread assigns it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security;

namespace CduClient
{
    internal static class ThreadLocalCaches
    {
        [ThreadStatic]
        internal static Dictionary<Type, object> TypeCache;
    }
}
