/*
 * Allocates only the outer level of a three-level jagged Element array. Each of the given number
 * of slots is null until inner arrays are assigned.
 */
using System;
using System.ServiceModel;
using ValvaFen;
using CyvoTor;
using BeldaLor;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;
using log4net;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class OutlineLayout
    {

        internal static Element[][][] DisableDisk(Int32 parentVersion)
        {
            return new Element[parentVersion][][];
        }
    }
}
