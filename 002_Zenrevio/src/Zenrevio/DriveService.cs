/*
 * Holds a single readonly static reference to its own type, left null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DriveService
    {
        internal readonly static DriveService parentVersion;
    }
}
