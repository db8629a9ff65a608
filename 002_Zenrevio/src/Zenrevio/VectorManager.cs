/*
 * Casts an object to TreeNode, throwing InvalidCastException for any other type.
 */
using ZenreVio;
using System.Windows.Forms;

namespace ZenreVio
{
    sealed class VectorManager
    {
        internal static TreeNode DisableDisk(object parentVersion)
        {
            return (TreeNode)parentVersion;
        }
    }
}
