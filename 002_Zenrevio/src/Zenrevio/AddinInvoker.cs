/*
 * Holds one readonly static reference to its own type, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class AddinInvoker
    {
        internal readonly static AddinInvoker parentVersion;
    }
}
