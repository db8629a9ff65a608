/*
 * Declares one static readonly self-typed field, left null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ComponentSite
    {
        internal readonly static ComponentSite parentVersion;
    }
}
