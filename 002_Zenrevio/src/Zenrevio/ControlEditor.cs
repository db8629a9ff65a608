/*
 * Declares a single static readonly self-typed field, left null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ControlEditor
    {
        internal readonly static ControlEditor parentVersion;
    }
}
