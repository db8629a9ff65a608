/*
 * Views an object as a WinForms Control, or returns null when it is not one.
 */
using System;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class StoreProvider
    {

        internal static Control DisableDisk(Object parentVersion)
        {
            return parentVersion as Control;
        }
    }
}
