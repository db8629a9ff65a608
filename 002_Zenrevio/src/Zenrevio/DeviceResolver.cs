/*
 * Declares one static readonly self-typed field, starting as null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DeviceResolver
    {
        internal readonly static DeviceResolver parentVersion;
    }
}
