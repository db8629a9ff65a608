/*
 * Returns the length of an ArmedFailure array as a UIntPtr. A null array throws
 * NullReferenceException.
 */
using System;
using System.ServiceModel;
using System.Windows.Forms;
using FSUIPC;
using CyvoTor;
using BeldaLor;
using ObdeTro;

namespace ZenreVio
{
    internal sealed class OutlineToken
    {

        internal static UIntPtr DisableDisk(ArmedFailure[] parentVersion)
        {
            return (UIntPtr)(ulong)(parentVersion.Length);
        }
    }
}
