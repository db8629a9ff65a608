/*
 * Allocates a ViewCollection array of the requested length. A negative length throws
 * OverflowException.
 */
using System.Windows.Forms;
using ProSG = BeldaLor;
using ValvaFen;
using System.ServiceModel;

namespace ZenreVio
{
    internal sealed class PathConverter
    {
        
        internal static ViewCollection[] DisableDisk(int parentVersion)
        {
            return new ViewCollection[parentVersion];
        }
    }
}
