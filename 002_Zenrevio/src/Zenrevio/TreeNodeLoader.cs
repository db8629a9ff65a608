/*
 * Allocates a nullable Int32 array of the given length, with every slot starting null, not 0.
 */
using System;
using System.Threading;
using ValvaFen;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;

namespace ZenreVio
{
    internal sealed class TreeNodeLoader
    {

        internal static Nullable<Int32>[] DisableDisk(Int32 parentVersion)
        {
            return new Nullable<Int32>[parentVersion];
        }
    }
}
