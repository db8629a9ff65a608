/*
 * Returns the length of a CyvoTor.Airport.Runway array as a UIntPtr. A null array throws
 * NullReferenceException.
 */
using Microsoft.Win32;
using CyvoTor;
using BeldaLor;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace ZenreVio
{
    internal sealed class RegistryType
    {

        internal static UIntPtr DisableDisk(CyvoTor.Airport.Runway[] parentVersion)
        {
            return (UIntPtr)(UInt64)(parentVersion.Length);
        }
    }
}
