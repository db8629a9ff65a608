/*
 * Casts an object to TextLCDRow. When the object holds a different type, InvalidCastException is
 * thrown rather than null being returned.
 */
using System;
using System.ServiceModel;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Phidgets;
using FSUIPC;
using ValvaFen;
using BeldaLor;
using Timer = System.Windows.Forms.Timer;

namespace ZenreVio
{
    internal sealed class PackageTree
    {

        internal static TextLCDRow DisableDisk(Object parentVersion)
        {
            return (TextLCDRow)parentVersion;
        }
    }
}
