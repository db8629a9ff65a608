/*
 * Declares a single readonly static self-typed reference, left null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class BuilderTree
    {
        internal readonly static BuilderTree parentVersion;
    }
}
