/*
 * Holds one readonly static reference to its own type, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DatabaseScope
    {
        internal readonly static DatabaseScope parentVersion;
    }
}
