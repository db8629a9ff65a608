/*
 * Shares one writable static ImageFactory slot, at its default until set.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DeploymentLayout
    {
        internal static ImageFactory parentVersion;
    }
}
