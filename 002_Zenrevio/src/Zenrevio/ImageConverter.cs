/*
 * Holds one static Windows Forms GroupBox, null until something assigns it.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ZenreVio
{
    sealed class ImageConverter
    {
        internal static GroupBox parentVersion;
    }
}
