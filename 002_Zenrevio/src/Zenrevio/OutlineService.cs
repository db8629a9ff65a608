/*
 * Adds two Weight values through Weight's own + operator, passing them in the order given.
 */
using System.Windows.Forms;
using BeldaLor;

namespace ZenreVio
{
    internal sealed class OutlineService
    {

        internal static Weight DisableDisk(Weight parentVersion, Weight propStoreLength)
        {
            return (parentVersion + propStoreLength);
        }

    }
}
