/*
 * Holds one static Thread reference, null until some code assigns it.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class LineList
    {
        internal static System.Threading.Thread parentVersion;
    }
}
