/*
 * Returns the length of a DeploymentSite array as a UIntPtr.
 */
using System;
using BeldaLor;

namespace ZenreVio
{
    internal sealed class SolutionStack
    {

        internal static UIntPtr DisableDisk(DeviceQueue.DeploymentSite[] parentVersion)
        {
            return (UIntPtr)(UInt64)(parentVersion.Length);
        }
    }
}
