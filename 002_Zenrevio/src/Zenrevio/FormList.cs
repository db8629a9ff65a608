/*
 * Declares one static readonly self-typed field, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class FormList
    {
        internal readonly static FormList parentVersion;
    }
}
