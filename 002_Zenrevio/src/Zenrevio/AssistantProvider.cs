/*
 * Keeps a single static readonly field of its own type, initially null.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ZenreVio
{
    sealed class AssistantProvider
    {
        internal readonly static AssistantProvider parentVersion;
    }
}
