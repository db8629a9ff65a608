/*
 * Holds one static DataGridViewBindingCompleteEventArgs, null until something assigns it.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ZenreVio
{
    sealed class ClientScope
    {
        internal static DataGridViewBindingCompleteEventArgs parentVersion;
    }
}
