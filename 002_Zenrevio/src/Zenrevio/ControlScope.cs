/*
 * Keeps one static readonly reference to its own type, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ControlScope
    {
        internal readonly static ControlScope parentVersion;
    }
}
