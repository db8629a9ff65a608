/*
 * Holds one writable static SkyCondition slot, at its default until set.
 */
using CyvoTor;
using GalveVio.Weather;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ClientLoader
    {
        internal static SkyCondition parentVersion;
    }
}
