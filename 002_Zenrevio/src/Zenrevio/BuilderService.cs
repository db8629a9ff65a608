/*
 * Keeps one static readonly field of its own type, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class BuilderService
    {
        internal readonly static BuilderService parentVersion;
    }
}
