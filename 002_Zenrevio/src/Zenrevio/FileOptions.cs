/*
 * Holds one static Windows Forms Label, null until something assigns it.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ZenreVio
{
    sealed class FileOptions
    {
        internal static Label parentVersion;
    }
}
