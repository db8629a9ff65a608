/*
 * Declares one static readonly self-typed field, starting as null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class CommandEditor
    {
        internal readonly static CommandEditor parentVersion;
    }
}
