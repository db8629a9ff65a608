/*
 * Declares one readonly static self-typed field, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class IconTree
    {
        internal readonly static IconTree parentVersion;
    }
}
