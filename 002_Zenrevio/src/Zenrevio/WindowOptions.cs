/*
 * Returns the object as an FSUIPC short Offset, or null instead of throwing when it is another
 * type.
 */
using FSUIPC;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    internal sealed class WindowOptions
    {
        internal static Offset<short> DisableDisk(object parentVersion)
        {
            return parentVersion as Offset<short>;
        }
    }
}
