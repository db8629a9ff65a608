/*
 * Keeps one static readonly field of its own type, starting as null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class FileQueue
    {
        internal readonly static FileQueue parentVersion;
    }
}
