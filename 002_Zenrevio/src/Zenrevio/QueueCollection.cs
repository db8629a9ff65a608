/*
 * Returns the outer length of a jagged String array as a UIntPtr, so three rows give 3 whatever
 * their sizes.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows.Forms;
using BeldaLor;

namespace ZenreVio
{
    internal sealed class QueueCollection
    {

        internal static UIntPtr DisableDisk(String[][] parentVersion)
        {
            return (UIntPtr)(UInt64)(parentVersion.Length);
        }
    }
}
