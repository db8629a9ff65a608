/*
 * Views an object as a StubLoader, returning null for null or any other type.
 */
using System;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class ProjectTree
    {

        internal static StubLoader DisableDisk(Object parentVersion)
        {
            return (parentVersion as StubLoader);
        }
    }
}
