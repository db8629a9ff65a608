/*
 * Holds one static Action delegate; invoking it while still null throws.
 */
using System;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DeploymentService
    {
        internal static Action parentVersion;
    }
}
