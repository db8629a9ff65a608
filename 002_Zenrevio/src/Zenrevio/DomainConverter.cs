/*
 * Holds one static readonly reference to its own type, left null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DomainConverter
    {
        internal readonly static DomainConverter parentVersion;
    }
}
