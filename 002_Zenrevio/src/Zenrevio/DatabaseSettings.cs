/*
 * Holds one static Windows Forms CheckBox, null until something assigns it.
 */
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class DatabaseSettings
    {
        internal static CheckBox parentVersion;
    }
}
