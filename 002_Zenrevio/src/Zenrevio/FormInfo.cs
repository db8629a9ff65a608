/*
 * Keeps a single readonly static field of its own type, starting null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class FormInfo
    {
        internal readonly static FormInfo parentVersion;
    }
}
