/*
 * Holds one static Windows Forms ProgressBar, null until something assigns it.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ZenreVio
{
    sealed class ImageEventArgs
    {
        internal static ProgressBar parentVersion;
    }
}
