/*
 * Casts an object to a WinForms Button. Other types throw InvalidCastException.
 */
using System;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class Pciture
    {

        internal static Button DisableDisk(Object parentVersion)
        {
            return (Button)parentVersion;
        }
    }
}
