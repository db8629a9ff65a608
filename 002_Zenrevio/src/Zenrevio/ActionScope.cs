/*
 * Keeps a single static readonly self-typed field, null without an initializer.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ActionScope
    {
        internal readonly static ActionScope parentVersion;
    }
}
