/*
 * Declares a single readonly static self-typed field, starting null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class FormService
    {
        internal readonly static FormService parentVersion;
    }
}
