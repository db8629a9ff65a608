/*
 * Views an object as a WinForms TableLayoutPanel. Any other control, or null, yields null.
 */
using System;
using System.Windows.Forms;
using FSUIPC;
using System.Xml.Serialization;

namespace ZenreVio
{
    internal sealed class ReferenceDictionary
    {

        internal static TableLayoutPanel DisableDisk(Object parentVersion)
        {
            return (parentVersion as TableLayoutPanel);
        }
    }
}
