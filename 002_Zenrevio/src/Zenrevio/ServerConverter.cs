/*
 * Returns the runtime type handle of the WinForms RadioButton type.
 */
using System;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class ServerConverter
    {

        internal static RuntimeTypeHandle DisableDisk()
        {
            return typeof(RadioButton).TypeHandle;
        }

    }
}
