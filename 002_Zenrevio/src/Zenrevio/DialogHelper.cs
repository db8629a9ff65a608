/*
 * Keeps one static readonly field of its own type, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DialogHelper
    {
        internal readonly static DialogHelper parentVersion;
    }
}
