/*
 * Allocates the outer level of a jagged String array. Each row starts null.
 */
using System;
using System.ServiceModel;

namespace ZenreVio
{
    internal sealed class ToolbarAttribute
    {

        internal static String[][] DisableDisk(Int32 parentVersion)
        {
            return new String[parentVersion][];
        }
    }
}
