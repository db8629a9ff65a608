/*
 * Keeps a single readonly static field of its own type, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ComponentEventArgs
    {
        internal readonly static ComponentEventArgs parentVersion;
    }
}
