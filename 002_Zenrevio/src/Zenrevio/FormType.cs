/*
 * Keeps one static readonly reference to its own type, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class FormType
    {
        internal readonly static FormType parentVersion;
    }
}
