/*
 * Keeps one readonly static field of its own type, starting null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DeploymentResolver
    {
        internal readonly static DeploymentResolver parentVersion;
    }
}
