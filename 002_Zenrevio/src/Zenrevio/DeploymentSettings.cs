/*
 * Keeps a single readonly static reference to its own type, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DeploymentSettings
    {
        internal readonly static DeploymentSettings parentVersion;
    }
}
