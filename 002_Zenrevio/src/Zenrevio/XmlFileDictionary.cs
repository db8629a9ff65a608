/*
 * Returns the object as a Label, or null when it is not a Label.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ZenreVio
{
    sealed class XmlFileDictionary
    {
        internal static Label DisableDisk(object parentVersion)
        {
            return parentVersion as Label;
        }
    }
}
