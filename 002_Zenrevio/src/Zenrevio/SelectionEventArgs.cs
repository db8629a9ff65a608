/*
 * Sets the caller's nullable TCASAircraft, passed by ref, to null.
 */
using BeldaLor;

namespace ZenreVio
{
    internal sealed class SelectionEventArgs
    {

        internal static void DisableDisk(ref TCASAircraft? parentVersion)
        {
            parentVersion = default(TCASAircraft?);
        }

    }
}
