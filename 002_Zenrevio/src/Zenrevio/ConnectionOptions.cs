/*
 * Keeps one readonly static reference to its own type, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ConnectionOptions
    {
        internal readonly static ConnectionOptions parentVersion;
    }
}
