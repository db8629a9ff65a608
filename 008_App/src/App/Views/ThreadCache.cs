/*
 * Per-thread map from Type to object; on each thread it stays null until assigned.
 */
using System;
using System.Collections.Generic;

namespace App.Views
{
    internal static class ThreadCache
    {
        [ThreadStatic]
        internal static Dictionary<Type, object> TypeCache;
    }
}
