/*
 * Views an object as a Phidgets Analog, or returns null otherwise.
 */
using System;
using Phidgets;

namespace ZenreVio
{
    internal sealed class SelectionToken
    {

        internal static Analog DisableDisk(Object parentVersion)
        {
            return parentVersion as Analog;
        }
    }
}
