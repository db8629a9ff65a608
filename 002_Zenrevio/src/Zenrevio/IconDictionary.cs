/*
 * Declares a single static readonly self-typed field, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class IconDictionary
    {
        internal readonly static IconDictionary parentVersion;
    }
}
