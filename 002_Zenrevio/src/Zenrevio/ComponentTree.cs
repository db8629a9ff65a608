/*
 * Stores one writable static Type array, null until some code assigns it.
 */
using ZenreVio;
using System;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ComponentTree
    {
        internal static Type[] parentVersion;
    }
}
