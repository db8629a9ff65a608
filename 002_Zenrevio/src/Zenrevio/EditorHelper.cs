/*
 * Declares one readonly static self-typed field, which starts as null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class EditorHelper
    {
        internal readonly static EditorHelper parentVersion;
    }
}
