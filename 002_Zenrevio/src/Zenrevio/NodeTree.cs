/*
 * Reports the length of a MemoryDictionary array as a UIntPtr. A null array throws
 * NullReferenceException, and an empty one gives zero.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using BeldaLor;
using GalveVio;
using ValvaFen;
using Timer = System.Windows.Forms.Timer;

namespace ZenreVio
{
    internal sealed class NodeTree
    {

        internal static UIntPtr DisableDisk(ConditionOptions.MemoryDictionary[] parentVersion)
        {
            return (UIntPtr)(ulong)(parentVersion.Length);
        }
    }
}
