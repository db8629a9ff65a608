/*
 * Declares a single static readonly self-typed reference, left null.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ZenreVio
{
    sealed class DeploymentInvoker
    {
        internal readonly static DeploymentInvoker parentVersion;
    }
}
