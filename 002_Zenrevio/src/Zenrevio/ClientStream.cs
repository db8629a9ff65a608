/*
 * Keeps one readonly static field of its own type, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ClientStream
    {
        internal readonly static ClientStream parentVersion;
    }
}
