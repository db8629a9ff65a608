/*
 * Stores one static reflection Assembly reference, null until some code assigns it.
 */
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ClientProvider
    {
        internal static Assembly parentVersion;
    }
}
