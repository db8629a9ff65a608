/*
 * Declares one static readonly self-typed field, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DomainSite
    {
        internal readonly static DomainSite parentVersion;
    }
}
