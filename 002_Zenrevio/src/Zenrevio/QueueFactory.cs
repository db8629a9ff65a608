/*
 * Allocates an XDataRef<Int32> array of the given length, with each slot at its default. A
 * negative length throws OverflowException.
 */
using System;
using System.Windows.Forms;
using FSUIPC;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    internal sealed class QueueFactory
    {

        internal static XDataRef<Int32>[] DisableDisk(Int32 parentVersion)
        {
            return new XDataRef<Int32>[parentVersion];
        }
    }
}
