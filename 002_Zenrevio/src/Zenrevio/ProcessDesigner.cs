/*
 * Sets the caller's nullable Zentenor429.DataFlags, passed by ref, to null.
 */
using BeldaLor;

namespace ZenreVio
{
    internal sealed class ProcessDesigner
    {

        internal static void DisableDisk(ref Zentenor429.DataFlags? parentVersion)
        {
            parentVersion = default(Zentenor429.DataFlags?);
        }
    }
}
