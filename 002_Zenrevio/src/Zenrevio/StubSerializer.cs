/*
 * Views an object as a MethodBase, so a MethodInfo or ConstructorInfo passes and anything else
 * gives null.
 */
using System;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class StubSerializer
    {

        internal static System.Reflection.MethodBase DisableDisk(Object parentVersion)
        {
            return parentVersion as System.Reflection.MethodBase;
        }
    }
}
