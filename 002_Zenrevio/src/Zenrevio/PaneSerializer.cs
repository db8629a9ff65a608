/*
 * Allocates a ResourceOptions array of the given length. A negative length throws
 * OverflowException.
 */
using System;
using ValvaFen;
using Timer = System.Windows.Forms.Timer;
using BeldaLor;
using ObdeTro;


namespace ZenreVio
{
    internal sealed class PaneSerializer
    {

        internal static ResourceOptions[] DisableDisk(Int32 parentVersion)
        {
            return new ResourceOptions[parentVersion];
        }
    }
}
