/*
 * Returns the length of a CyvoTor.PortOption array as a UIntPtr. The qualifier selects that
 * PortOption among the imported namespaces, and a null array throws NullReferenceException.
 */
using System;
using System.ServiceModel.Channels;
using System.Threading;
using System.Windows.Forms;
using BeldaLor;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;
using System.ServiceModel;

namespace ZenreVio
{
    internal sealed class TreeNodeTree
    {

        internal static UIntPtr DisableDisk(CyvoTor.PortOption[] parentVersion)
        {
            return (UIntPtr)(UInt64)(parentVersion.Length);
        }
    }
}
