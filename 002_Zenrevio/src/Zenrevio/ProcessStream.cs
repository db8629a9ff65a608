/*
 * Casts an object to a WinForms ComboBox. Other types throw InvalidCastException.
 */
using System;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class ProcessStream
    {

        internal static ComboBox DisableDisk(Object parentVersion)
        {
            return (ComboBox)parentVersion;
        }
    }
}
