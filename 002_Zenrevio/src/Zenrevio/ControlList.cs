/*
 * Holds one readonly static field of its own type, starting as null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ControlList
    {
        internal readonly static ControlList parentVersion;
    }
}
