/*
 * Resets the caller's IntPtr, passed by ref, to default, which equals IntPtr.Zero.
 */
using System;
using System.ServiceModel;
using System.Windows.Forms;
using BeldaLor;
using Timer = System.Windows.Forms.Timer;
using ObdeTro;

namespace ZenreVio
{
    internal sealed class PathStream
    {

        internal static void DisableDisk(ref IntPtr parentVersion)
        {
            parentVersion = default(IntPtr);
        }

    }
}
