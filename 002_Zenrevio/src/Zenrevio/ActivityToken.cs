/*
 * Shares one writable static ArmedFailure array, null until it is assigned.
 */
using CyvoTor;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ActivityToken
    {
        internal static ArmedFailure[] parentVersion;
    }
}
