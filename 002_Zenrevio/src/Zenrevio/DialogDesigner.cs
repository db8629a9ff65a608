/*
 * Stores one static RouteItem sequence, null until assigned, so enumerating it first throws.
 */
using BeldaLor;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DialogDesigner
    {
        internal static IEnumerable<RouteItem> parentVersion;
    }
}
