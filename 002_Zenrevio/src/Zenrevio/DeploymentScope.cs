/*
 * Declares one static readonly self-typed field that has no initializer, so it is null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DeploymentScope
    {
        internal readonly static DeploymentScope parentVersion;
    }
}
