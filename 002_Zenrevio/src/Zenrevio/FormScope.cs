/*
 * Keeps one static readonly field of its own type, left null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class FormScope
    {
        internal readonly static FormScope parentVersion;
    }
}
