/*
 * Declares a single static readonly reference to its own type, left null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DialogConverter
    {
        internal readonly static DialogConverter parentVersion;
    }
}
