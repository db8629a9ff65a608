/*
 * Holds one static readonly reference to its own type, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class EditorOptions
    {
        internal readonly static EditorOptions parentVersion;
    }
}
