/*
 * Holds one readonly static field of its own type, starting null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ContextHelper
    {
        internal readonly static ContextHelper parentVersion;
    }
}
