/*
 * Allocates a Type array of the given length, with every slot null until a Type is stored.
 */
using Microsoft.Win32;
using System;
using System.ServiceModel;
using Timer = System.Windows.Forms.Timer;
using System.Threading;

namespace ZenreVio
{
    internal sealed class TreeNodeManager
    {

        internal static Type[] DisableDisk(Int32 parentVersion)
        {
            return new Type[parentVersion];
        }
    }
}
