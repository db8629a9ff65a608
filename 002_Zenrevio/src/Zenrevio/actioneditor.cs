/*
 * Keeps one static readonly ActionEditor field, which starts as null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ActionEditor
    {
        internal readonly static ActionEditor parentVersion;
    }
}
