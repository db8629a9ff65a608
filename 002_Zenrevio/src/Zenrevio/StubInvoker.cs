/*
 * Allocates a ToolbarInfo array of the requested length, with slots at the type's default. Zero
 * gives an empty array, and a negative count throws OverflowException.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Windows.Forms;
using ValvaFen;
using BeldaLor;
using Timer = System.Windows.Forms.Timer;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    internal sealed class StubInvoker
    {

        internal static ToolbarInfo[] DisableDisk(Int32 parentVersion)
        {
            return new ToolbarInfo[parentVersion];
        }
    }
}
