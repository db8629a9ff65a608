/*
 * Keeps a single readonly static field of its own type, left null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class EditorScope
    {
        internal readonly static EditorScope parentVersion;
    }
}
