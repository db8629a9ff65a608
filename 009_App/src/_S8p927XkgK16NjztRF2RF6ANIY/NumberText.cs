/*
 * Empty class whose only member is a non-inlined parameterless constructor.
 */
using System.Runtime.CompilerServices;

namespace _S8p927XkgK16NjztRF2RF6ANIY
{
    internal class NumberText
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NumberText()
        {
        }
    }
}
