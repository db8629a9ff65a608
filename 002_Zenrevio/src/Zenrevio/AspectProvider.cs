/*
 * Declares one static readonly reference to its own type, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class AspectProvider
    {
        internal readonly static AspectProvider parentVersion;
    }
}
