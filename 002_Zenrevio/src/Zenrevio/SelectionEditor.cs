/*
 * Allocates the outer level of a three-level jagged Int32 array. Every slot stays null until inner
 * arrays are assigned.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Timer = System.Windows.Forms.Timer;
using log4net;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class SelectionEditor
    {

        internal static Int32[][][] DisableDisk(Int32 parentVersion)
        {
            return new Int32[parentVersion][][];
        }
    }
}
