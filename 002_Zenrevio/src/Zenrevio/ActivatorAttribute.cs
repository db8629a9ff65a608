/*
 * Declares one static readonly field of its own type, starting as null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ActivatorAttribute
    {
        internal readonly static ActivatorAttribute parentVersion;
    }
}
