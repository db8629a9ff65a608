/*
 * Returns the length of an ActivatorCollection array as a UIntPtr, so an empty array gives
 * UIntPtr.Zero. A null array throws NullReferenceException rather than giving zero.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows.Forms;
using ValvaFen;
using BeldaLor;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;
using System.Net.Http;
using CyvoTor;

namespace ZenreVio
{
    internal sealed class PathDictionary
    {
        
        internal static UIntPtr DisableDisk(PcitureScope.ActivatorCollection[] parentVersion)
        {
            return (UIntPtr)(UInt64)(parentVersion.Length);
        }
    }
}
