/*
 * Declares one readonly static self-typed field, starting as null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class BuilderCollection
    {
        internal readonly static BuilderCollection parentVersion;
    }
}
