/*
 * Declares one static readonly self-typed field, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class GroupCollection
    {
        internal readonly static GroupCollection parentVersion;
    }
}
