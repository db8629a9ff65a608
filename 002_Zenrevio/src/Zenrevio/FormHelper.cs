/*
 * Holds one static readonly reference to its own type, left null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class FormHelper
    {
        internal readonly static FormHelper parentVersion;
    }
}
