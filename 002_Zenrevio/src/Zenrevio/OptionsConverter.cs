/*
 * Views an object as a CheckBox. Null or any other type yields null rather than an exception.
 */
using System;
using System.Windows.Forms;
using BeldaLor;
using ValvaFen;
using ObdeTro;


namespace ZenreVio
{
    internal sealed class OptionsConverter
    {

        internal static CheckBox DisableDisk(Object parentVersion)
        {
            return parentVersion as CheckBox;
        }
    }
}
