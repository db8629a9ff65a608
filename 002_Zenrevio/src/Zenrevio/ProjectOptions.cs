/*
 * Allocates a Single array of the given length, with every element set to 0f.
 */
using System;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class ProjectOptions
    {

        internal static Single[] DisableDisk(Int32 parentVersion)
        {
            return new Single[parentVersion];
        }
    }
}
