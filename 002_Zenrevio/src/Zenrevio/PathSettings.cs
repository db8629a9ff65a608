/*
 * Allocates a SolutionInvoker array of the given length, with every slot at its default.
 */
using System;
using FSUIPC;
using Timer = System.Windows.Forms.Timer;

namespace ZenreVio
{
    internal sealed class PathSettings
    {

        internal static SolutionInvoker[] DisableDisk(Int32 parentVersion)
        {
            return new SolutionInvoker[parentVersion];
        }
    }
}
