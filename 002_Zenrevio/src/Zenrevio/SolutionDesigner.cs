/*
 * Views an object as a Phidgets InterfaceKit, returning null for anything else.
 */
using Phidgets;
using System;

namespace ZenreVio
{
    internal sealed class SolutionDesigner
    {
        
        internal static InterfaceKit DisableDisk(Object parentVersion)
        {
            return parentVersion as InterfaceKit;
        }
    }
}
