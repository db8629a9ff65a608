/*
 * Keeps one static readonly field of its own type, starting null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DriveStack
    {
        internal readonly static DriveStack parentVersion;
    }
}
