/*
 * Allocates a MethodDesigner array of the given length, with each slot at the type's default.
 */
using System;
using System.ServiceModel;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class PathCollection
    {
        
        internal static MethodDesigner[] DisableDisk(Int32 parentVersion)
        {
            return new MethodDesigner[parentVersion];
        }
    }
}
