/*
 * Casts an object to a WinForms CheckBox, throwing InvalidCastException for other types.
 */
using System;
using System.Windows.Forms;
using BeldaLor;

namespace ZenreVio
{
    internal sealed class TreeNodeStream
    {
        
        internal static CheckBox DisableDisk(Object parentVersion)
        {
            return (CheckBox)parentVersion;
        }
    }
}
