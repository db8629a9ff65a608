/*
 * Shares one static list of Leg, null until assigned, so Add fails before then.
 */
using CyvoTor;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ConditionStream
    {
        internal static List<Leg> parentVersion;
    }
}
