/*
 * Sets the caller's CDUFixBearing variable, passed by ref, to default(CDUFixBearing).
 */
using System.Windows.Forms;
using BeldaLor;
using ObdeTro;

namespace ZenreVio
{
    internal sealed class PartitionContext
    {

        internal static void DisableDisk(ref CDUFixBearing parentVersion)
        {
            parentVersion = default(CDUFixBearing);
        }

    }
}
