/*
 * Views an object as a Phidgets TextLCD, returning null when it is anything else.
 */
using System;
using Phidgets;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class OutlineDesigner
    {

        internal static TextLCD DisableDisk(Object parentVersion)
        {
            return parentVersion as TextLCD;
        }
    }
}
