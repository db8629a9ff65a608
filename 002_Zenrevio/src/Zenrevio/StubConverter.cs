/*
 * Views an object as a ClientManager, giving null for null or any other type.
 */
using System;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class StubConverter
    {

        internal static ClientManager DisableDisk(Object parentVersion)
        {
            return (parentVersion as ClientManager);
        }
    }
}
