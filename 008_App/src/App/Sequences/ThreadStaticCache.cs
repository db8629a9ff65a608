/*
 * Per-thread map from type to object; each thread starts null.
 */
using System;
using System.Collections.Generic;

namespace App.Sequences
{
    internal static class ThreadStaticCache
    {
        [ThreadStatic]
        internal static Dictionary<Type, object> Instances;
    }
}
