/*
 * Keeps one readonly static field of its own type, starting as null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DomainOptions
    {
        internal readonly static DomainOptions parentVersion;
    }
}
