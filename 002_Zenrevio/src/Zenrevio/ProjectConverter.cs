/*
 * Returns the outer length of a jagged Object array as a UIntPtr, ignoring the sizes of the inner
 * arrays.
 */
using System;
using System.ServiceModel.Channels;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class ProjectConverter
    {

        internal static UIntPtr DisableDisk(Object[][] parentVersion)
        {
            return (UIntPtr)(UInt64)(parentVersion.Length);
        }
    }
}
