/*
 * Keeps a single readonly static self-typed field, null without an initializer.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class AddinQueue
    {
        internal readonly static AddinQueue parentVersion;
    }
}
