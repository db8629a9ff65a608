/*
 * Casts an object to a WinForms Control. A non-Control throws InvalidCastException.
 */
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class PackageEditor
    {

        internal static Control DisableDisk(object parentVersion)
        {
            return (Control)parentVersion;
        }
    }
}
