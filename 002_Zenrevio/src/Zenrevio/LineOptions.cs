/*
 * Shares one writable static Observation slot, at its default until assigned.
 */
using GalveVio.Weather;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class LineOptions
    {
        internal static Observation parentVersion;
    }
}
