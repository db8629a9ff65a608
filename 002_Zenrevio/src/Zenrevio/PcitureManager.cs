/*
 * Returns how many parameters a ParameterInfo array holds, as a UIntPtr, so two parameters give 2.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class PcitureManager
    {

        internal static UIntPtr DisableDisk(ParameterInfo[] parentVersion)
        {
            return (UIntPtr)(UInt64)(parentVersion.Length);
        }
    }
}
