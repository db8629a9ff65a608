/*
 * Allocates an IS2DataItem<String> array of the given length, with each slot at its default.
 */
using System;
using System.Windows.Forms;
using CyvoTor;

namespace ZenreVio
{
    internal sealed class ProjectStack
    {

        internal static IS2DataItem<String>[] DisableDisk(Int32 parentVersion)
        {
            return new IS2DataItem<String>[parentVersion];
        }

    }
}
