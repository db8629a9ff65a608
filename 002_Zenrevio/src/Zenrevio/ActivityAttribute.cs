/*
 * Keeps one static readonly field of its own type, left null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ActivityAttribute
    {
        internal readonly static ActivityAttribute parentVersion;
    }
}
